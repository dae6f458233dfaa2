// Stand-in for small AndroidX pieces (Xamarin.AndroidX.*): CardView, NestedScrollView, DrawerLayout
// (drawers open/close; Host: OpenDrawer), SwipeRefreshLayout (Host: PullToRefresh), ContextCompat,
// FileProvider, ResourcesCompat, GravityCompat, ViewCompat and the accessibility compat types.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
    /// <summary>
    /// Simplified AndroidX widgets and helpers in which drawers open and close at once, a refresh
    /// starts only through the host pull, and layout direction is ignored when gravity is resolved.
    /// </summary>
    public class CardView : FrameLayout
    {
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
        public const int End = 8388613;
        /// <summary>
        /// layoutDirection is ignored, so Start always becomes left (3) and End right (5), and
        /// values that combine Start or End with other bits come back unresolved, whereas AndroidX
        /// swaps them in right-to-left layouts and resolves the combined forms.
        /// </summary>
        public static int GetAbsoluteGravity(int gravity, int layoutDirection) => gravity == Start ? 3 : gravity == End ? 5 : gravity;
    }

    public class AccessibilityDelegateCompat : Java.Lang.Object
    {
        public virtual void OnInitializeAccessibilityNodeInfo(Android.Views.View host, AndroidX.Core.View.Accessibility.AccessibilityNodeInfoCompat info) { }
        public virtual bool PerformAccessibilityAction(Android.Views.View host, int action, Bundle args) => false;
    }

    public static class ViewCompat
    {
        public static void SetAccessibilityDelegate(Android.Views.View v, AccessibilityDelegateCompat @delegate) => v.AccessibilityDelegate = @delegate;
        public static void SetAccessibilityHeading(Android.Views.View v, bool isHeading) => v.AccessibilityHeading = isHeading;
    }
}

namespace AndroidX.Core.View.Accessibility
{
    public class AccessibilityNodeInfoCompat : Java.Lang.Object
    {
        private readonly List<AccessibilityActionCompat> _actions = new();
        public void AddAction(AccessibilityActionCompat action) => _actions.Add(action);

        public class AccessibilityActionCompat : Java.Lang.Object
        {
            public AccessibilityActionCompat(int actionId, string label) { Id = actionId; Label = label; }
            public int Id { get; }
            public string Label { get; }
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Color GetColor(Context context, int id) => context.Resources.GetColor(id);
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
    }

    /// <summary>Shares a file with other apps; here its URI is the file's own file:// URI.</summary>
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.FromFile(file);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Typeface GetFont(Context context, int id) => Typeface.FromResource(id);
    }
}

namespace AndroidX.Core.App
{
}

namespace AndroidX.DrawerLayout.Widget
{
    /// <summary>Content plus drawers (children whose layout_gravity is start/left/end/right). Host: IsDrawerOpen / OpenDrawer.</summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;

        private readonly HashSet<Android.Views.View> _open = new();
        private readonly List<IDrawerListener> _listeners = new();

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IDrawerListener
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
        }

        public class DrawerOpenedEventArgs : EventArgs { public DrawerOpenedEventArgs(Android.Views.View v) { DrawerView = v; } public Android.Views.View DrawerView { get; } }
        public class DrawerClosedEventArgs : EventArgs { public DrawerClosedEventArgs(Android.Views.View v) { DrawerView = v; } public Android.Views.View DrawerView { get; } }

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        public int DrawerLockMode { get; private set; }
        public void SetDrawerLockMode(int lockMode) => DrawerLockMode = lockMode;

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => p is MarginLayoutParams m ? new LayoutParams(m) : new LayoutParams(p);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(MarginLayoutParams source) : base(source) { if (source is LayoutParams l) Gravity = l.Gravity; }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var g = (attrs as Android.Host.XmlAttributeSet)?.Android("layout_gravity");
                Gravity = g switch { "start" => AndroidX.Core.View.GravityCompat.Start, "left" => 3, "end" => AndroidX.Core.View.GravityCompat.End, "right" => 5, _ => 0 };
            }
            public int Gravity { get; set; }
        }

        private static bool Matches(int drawerGravity, int gravity)
        {
            int a = AndroidX.Core.View.GravityCompat.GetAbsoluteGravity(drawerGravity, 0), b = AndroidX.Core.View.GravityCompat.GetAbsoluteGravity(gravity, 0);
            return a != 0 && (a & 7) == (b & 7);
        }

        /// <summary>The drawer child for a gravity (AndroidX.Core.View.GravityCompat.Start ...), or null.</summary>
        /// <remarks>A layout whose drawer child has no layout_gravity gets its second child as the start drawer.</remarks>
        public Android.Views.View FindDrawer(int gravity) =>
            Children.FirstOrDefault(c => c.LayoutParameters is LayoutParams lp && Matches(lp.Gravity, gravity))
            ?? (!Children.Any(c => c.LayoutParameters is LayoutParams { Gravity: not 0 }) && Matches(AndroidX.Core.View.GravityCompat.Start, gravity) ? Children.Skip(1).FirstOrDefault() : null);

        /// <summary>Host: the drawer children (closed ones are not on screen).</summary>
        public IEnumerable<Android.Views.View> Drawers
        {
            get
            {
                var withGravity = Children.Where(c => c.LayoutParameters is LayoutParams lp && lp.Gravity != 0).ToList();
                return withGravity.Count > 0 ? withGravity : Children.Skip(1);
            }
        }

        public bool IsDrawerOpen(Android.Views.View drawer) => _open.Contains(drawer);
        public bool IsDrawerOpen(int drawerGravity) => FindDrawer(drawerGravity) is { } d && _open.Contains(d);

        /// <summary>
        /// A gravity with no matching drawer is silently ignored here, as in CloseDrawer, unlike
        /// AndroidX, which throws IllegalArgumentException.
        /// </summary>
        public void OpenDrawer(int gravity) { if (FindDrawer(gravity) is { } d) OpenDrawer(d); }
        public void OpenDrawer(Android.Views.View drawer)
        {
            if (!_open.Add(drawer)) return;
            // The drawer opens at once, so listeners get a single slide to 1 and then opened,
            // where AndroidX animates through many slide offsets.
            foreach (var l in _listeners.ToArray()) { l.OnDrawerSlide(drawer, 1f); l.OnDrawerOpened(drawer); }
            DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawer));
        }

        public void CloseDrawer(int gravity) { if (FindDrawer(gravity) is { } d) CloseDrawer(d); }
        public void CloseDrawer(Android.Views.View drawer)
        {
            if (!_open.Remove(drawer)) return;
            foreach (var l in _listeners.ToArray()) { l.OnDrawerSlide(drawer, 0f); l.OnDrawerClosed(drawer); }
            DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawer));
        }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    /// <summary>Pull-to-refresh: Refreshing shows the spinner; a pull (Host: PullToRefresh) sets it and raises Refresh.</summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        private bool _refreshing;
        private IOnRefreshListener _listener;

        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IOnRefreshListener
        {
            void OnRefresh();
        }

        public event EventHandler Refresh;

        public bool Refreshing
        {
            get => _refreshing;
            set => SetField(ref _refreshing, value);
        }

        /// <summary>Whether the child can still scroll up (then a pull scrolls it instead of refreshing).</summary>
        public virtual bool CanChildScrollUp() => false;

        /// <summary>Host: a pull down from the top. Taken when shown, enabled, not refreshing and the child is at its top.</summary>
        public bool PullToRefresh()
        {
            // CanChildScrollUp is false unless overridden, whereas AndroidX asks the child view
            // whether it can still scroll up.
            if (!IsShown || !Enabled || _refreshing || CanChildScrollUp()) return false;
            var move = new MotionEvent(MotionEventActions.Move);
            OnInterceptTouchEvent(move);
            Refreshing = true;
            _listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
