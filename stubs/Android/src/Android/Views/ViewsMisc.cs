// Stand-in for small Android.Views types (Mono.Android): GravityFlags, SoftInput, Window, KeyEvent,
// MotionEvent, InputMethodManager (Android.Views.InputMethods), AccessibilityManager (Android.Views.Accessibility).
using System;
using Android.Graphics;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17,
        Top = 48, Bottom = 80, FillVertical = 112, FillHorizontal = 7, Fill = 119,
        Start = 8388611, End = 8388613
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 1024, KeepScreenOn = 128, Secure = 8192, TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue, LayoutNoLimits = 512
    }

    public enum Keycode { Unknown = 0, Back = 4, Enter = 66, Del = 67, Search = 84 }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x = 0, float y = 0) { Action = action; RawX = X = x; RawY = Y = y; }
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action;
        public float X { get; }
        public float Y { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => X;
        public float GetY() => Y;
    }

    /// <summary>An activity's window: soft-input mode, flags and status bar colour are kept; DecorView is the content root.</summary>
    public class Window : Java.Lang.Object
    {
        private readonly Android.App.Activity _activity;
        internal Window(Android.App.Activity activity) { _activity = activity; }

        public SoftInput SoftInputMode { get; private set; }
        public WindowManagerFlags Flags { get; private set; }
        public Color StatusBarColor { get; private set; }
        public View DecorView => _activity.ContentRoot;
        public View CurrentFocus => _activity.CurrentFocus;

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        public View FindViewById(int id) => _activity.FindViewById(id);
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    [Flags]
    public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }

    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }

    /// <summary>The soft keyboard: only whether it is shown is kept (Host: IsKeyboardShown).</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        /// <summary>Host: whether the soft keyboard is up.</summary>
        public static bool IsKeyboardShown { get; private set; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { var was = IsKeyboardShown; IsKeyboardShown = false; return was; }
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);
        public bool ShowSoftInput(View view, ShowFlags flags) { IsKeyboardShown = true; return true; }
        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) { IsKeyboardShown = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsKeyboardShown = !IsKeyboardShown;
        public bool IsActive => IsKeyboardShown;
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
