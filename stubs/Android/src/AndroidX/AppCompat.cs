// Stand-in for AndroidX.AppCompat (Xamarin.AndroidX.AppCompat): AppCompatActivity with its support action
// bar (a Toolbar's title/up button, or a plain one), AlertDialog/AppCompatDialog, ActionBarDrawerToggle,
// and the AppCompat widgets (Toolbar, SwitchCompat, AppCompat* views, SearchView).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        private ActionBar _actionBar;

        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The action bar: the toolbar set with SetSupportActionBar, else a title-only bar.</summary>
        public ActionBar SupportActionBar => _actionBar ??= new ActionBar(null, this);

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            _actionBar = toolbar == null ? null : new ActionBar(toolbar, this);
            if (toolbar != null && Title != null && toolbar.Title == null) toolbar.Title = Title;
            InvalidateOptionsMenu();
        }

        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Color color)
        {
            base.OnTitleChanged(title, color);
            if (_actionBar != null && _actionBar.DisplayShowTitle) _actionBar.Title = title?.ToString();
        }

        public virtual bool OnSupportNavigateUp() { OnBackPressed(); return true; }
        public override bool OnNavigateUp() => OnSupportNavigateUp();
        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
        public AppCompatDelegate Delegate { get; } = new AppCompatDelegate();
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;
        public static int DefaultNightMode { get; set; } = ModeNightNo;
        public static bool CompatVectorFromResourcesEnabled { get; set; }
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

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => Title == null ? null : new Android.Text.SpannableString(Title);
            set => Title = value?.ToString();
        }

        public string Subtitle { get; set; }
        public bool IsShowing { get; private set; } = true;
        public bool DisplayHomeAsUp { get; private set; }
        public bool DisplayShowTitle { get; private set; } = true;
        public View CustomView { get; private set; }
        public float Elevation { get; set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitle = showTitle;
        public void SetDisplayShowCustomEnabled(bool showCustom) { }
        public void SetHomeAsUpIndicator(int resId) => _toolbar?.SetNavigationIcon(resId);
        public void SetHomeAsUpIndicator(Drawable indicator) { }
        public void SetCustomView(View view) => CustomView = view;
        public void SetCustomView(int resId) => CustomView = LayoutInflater.From(_activity).Inflate(resId, null, false);
        public void SetBackgroundDrawable(Drawable d) { }
        public void SetTitle(int resId) => Title = _activity.GetString(resId);
        public void Show() => IsShowing = true;
        public void Hide() => IsShowing = false;
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
    }

    public class AlertDialog : AppCompatDialog
    {
        protected internal AlertDialog(Context context) : base(context) { }
        protected internal AlertDialog(Context context, int themeResId) : base(context, themeResId) { }

        public void SetMessage(string message) => SetMessageInternal(message);
        public void SetMessage(Java.Lang.ICharSequence message) => SetMessageInternal(message?.ToString());
        public void SetView(View view) => SetContentView(view);
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => ButtonHandlers[whichButton] = (text, handler);

        public Button GetButton(int whichButton)
        {
            if (!ButtonHandlers.TryGetValue(whichButton, out var b)) return null;
            var button = new Button(Context) { Text = b.Text };
            button.Click += (s, e) => ClickButton(whichButton);
            return button;
        }

        public class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context) { }
            public Builder(Context context, int themeResId) : base(context) { }
            protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
        }
    }

    /// <summary>Ties a DrawerLayout to the toolbar's hamburger: tapping the navigation icon opens/closes the drawer.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
    {
        private readonly AndroidX.DrawerLayout.Widget.DrawerLayout _drawer;

        public ActionBarDrawerToggle(Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        { _drawer = drawerLayout; }

        public ActionBarDrawerToggle(Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, AndroidX.AppCompat.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawer = drawerLayout;
            toolbar.NavigationClick += (s, e) =>
            {
                if (!DrawerIndicatorEnabled) return;
                if (_drawer.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start)) _drawer.CloseDrawer(AndroidX.Core.View.GravityCompat.Start);
                else _drawer.OpenDrawer(AndroidX.Core.View.GravityCompat.Start);
            };
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;
        public void SyncState() { }
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item?.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled) return false;
            if (_drawer.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start)) _drawer.CloseDrawer(AndroidX.Core.View.GravityCompat.Start);
            else _drawer.OpenDrawer(AndroidX.Core.View.GravityCompat.Start);
            return true;
        }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
    }
}

namespace AndroidX.AppCompat.Widget
{
    /// <summary>A toolbar: title, subtitle, navigation (up/hamburger) icon with NavigationClick, and a menu. Host: TapNavigation().</summary>
    public class Toolbar : ViewGroup
    {
        private string _title;
        private readonly Menu _menu = new Menu();

        public Toolbar(Context context) : base(context) { }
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
            public NavigationClickEventArgs(View view) { View = view; }
            public View View { get; }
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public string Title
        {
            get => _title;
            set => SetField(ref _title, value);
        }

        public string Subtitle { get; set; }
        public IMenu Menu => _menu;
        public int NavigationIconResource { get; private set; }
        public Drawable NavigationIcon { get; set; }
        public string NavigationContentDescription { get; set; }
        public void SetNavigationIcon(int resId) { NavigationIconResource = resId; NavigationIcon = Drawable.FromResource(resId); }
        public void SetNavigationIcon(Drawable icon) => NavigationIcon = icon;
        public void SetTitleTextColor(Color color) { }
        public void SetSubtitleTextColor(Color color) { }
        public void SetContentInsetsAbsolute(int contentInsetLeft, int contentInsetRight) { }
        public void InflateMenu(int resId) => _menu.Inflate(resId);

        /// <summary>Host: taps the navigation (up / hamburger) icon.</summary>
        public bool TapNavigation()
        {
            var h = NavigationClick;
            if (h == null) return false;
            h(this, new NavigationClickEventArgs(this));
            return true;
        }

        /// <summary>Host: picks an item of the toolbar's own menu.</summary>
        public bool SelectMenuItem(IMenuItem item)
        {
            var h = MenuItemClick;
            if (h == null) return false;
            var e = new MenuItemClickEventArgs(true, item);
            h(this, e);
            return e.Handled;
        }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>A search field: the query text, QueryTextChange/QueryTextSubmit events. Host: TypeQuery(text, submit).</summary>
    public class SearchView : LinearLayout
    {
        private string _query = "";
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public string Query => _query;
        public string QueryHint { get; set; }
        public bool Iconified { get; set; }
        public void SetIconifiedByDefault(bool iconified) { }

        public void SetQuery(string query, bool submit)
        {
            _query = query ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, _query));
            if (submit) QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, _query));
        }

        public bool TypeQuery(string text, bool submit = false) { SetQuery(text, submit); return true; }
    }
}
