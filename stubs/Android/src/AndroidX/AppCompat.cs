// Stand-in for AndroidX.AppCompat (Xamarin.AndroidX.AppCompat): AppCompatActivity with its support action
// bar (a title-only one), AlertDialog/AppCompatDialog and the AppCompat widgets (Toolbar, SwitchCompat).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        private ActionBar _actionBar;

        public AppCompatActivity() { }

        /// <summary>The action bar: a title-only bar.</summary>
        public ActionBar SupportActionBar => _actionBar ??= new ActionBar(null, this);

        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Color color)
        {
            base.OnTitleChanged(title, color);
            if (_actionBar != null && _actionBar.DisplayShowTitle) _actionBar.Title = title?.ToString();
        }

        /// <summary>
        /// Acts as a back press and always returns true, while AppCompat navigates to the parent
        /// activity and returns false when there is none.
        /// </summary>
        public virtual bool OnSupportNavigateUp() { OnBackPressed(); return true; }
        public override bool OnNavigateUp() => OnSupportNavigateUp();
    }

    /// <summary>The support action bar; with a Toolbar it writes through to it.</summary>
    public class ActionBar : Java.Lang.Object
    {
        private readonly AndroidX.AppCompat.Widget.Toolbar _toolbar;
        private readonly AppCompatActivity _activity;
        private string _title;

        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar, AppCompatActivity activity)
        {
            _toolbar = toolbar; _activity = activity;
            if (toolbar != null) toolbar.NavigationClick += (s, e) => { if (DisplayHomeAsUp) Android.Host.ActivityHost.PressUp(_activity); };
        }

        public string Title
        {
            get => _toolbar != null ? _toolbar.Title : _title;
            set { if (_toolbar != null) _toolbar.Title = value; else _title = value; }
        }

        public bool DisplayHomeAsUp { get; private set; }
        public bool DisplayShowTitle { get; private set; } = true;
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }

    public class AlertDialog : AppCompatDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context) { }
            protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    /// <summary>A toolbar: title, subtitle, navigation (up/hamburger) icon with NavigationClick, and a menu. Host: TapNavigation().</summary>
    public class Toolbar : ViewGroup
    {
        private string _title;
        private readonly Menu _menu = new Menu();

        public Toolbar(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet a)
            {
                if ((a.App("title") ?? a.Android("title")) is { } t) _title = ResourceRegistry.ResolveValue(t);
                if (a.App("navigationIcon") is { } n) NavigationIconResource = ResourceRegistry.ResolveReference(n);
                if (a.App("menu") is { } m && ResourceRegistry.ResolveReference(m) is var id && id != 0) _menu.Inflate(id);
            }
        }

        public class NavigationClickEventArgs : EventArgs
        {
        }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public string Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }

        public int NavigationIconResource { get; private set; }
        public Drawable NavigationIcon { get; set; }
        public void SetNavigationIcon(int resId) { NavigationIconResource = resId; NavigationIcon = Drawable.FromResource(resId); }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
