// Stand-in for small Android.Views types (Mono.Android): GravityFlags, SoftInput, Window, KeyEvent,
// MotionEvent, InputMethodManager (Android.Views.InputMethods), AccessibilityManager (Android.Views.Accessibility).
using System;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        Left = 3, CenterVertical = 16, Center = 17,
        Top = 48, Bottom = 80,
        Start = 8388611
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateHidden = 2,
        AdjustResize = 16, AdjustPan = 32
    }

    public enum Keycode { Back = 4 }

    public enum KeyEventActions { Down = 0 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public enum MotionEventActions { Move = 2 }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x = 0, float y = 0) { Action = action; RawX = X = x; RawY = Y = y; }
        public MotionEventActions Action { get; }
        public float X { get; }
        public float Y { get; }
        public float RawX { get; }
        public float RawY { get; }
    }

    /// <summary>An activity's window: its soft-input mode is kept.</summary>
    public class Window : Java.Lang.Object
    {
        private readonly Android.App.Activity _activity;
        internal Window(Android.App.Activity activity) { _activity = activity; }

        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0 }

    public enum ImeAction { Done = 6 }

    /// <summary>The soft keyboard: only whether it is shown is kept (Host: IsKeyboardShown).</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        /// <summary>Host: whether the soft keyboard is up.</summary>
        public static bool IsKeyboardShown { get; private set; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { var was = IsKeyboardShown; IsKeyboardShown = false; return was; }
    }
}

namespace Android.Views.Accessibility
{
    /// <summary>The accessibility service state; the host sets whether a screen reader is on (default off).</summary>
    public class AccessibilityManager : Java.Lang.Object
    {
        internal static readonly AccessibilityManager Instance = new AccessibilityManager();

        /// <summary>Host: whether an accessibility service / touch exploration (TalkBack) is on.</summary>
        public static bool ScreenReaderOn { get; set; }

        public bool IsEnabled => ScreenReaderOn;
        public bool IsTouchExplorationEnabled => ScreenReaderOn;
    }
}
