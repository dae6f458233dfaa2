// Stand-in for Google.Android.Material (Xamarin.Google.Android.Material): BottomNavigationView and
// NavigationView (a menu from app:menu, item-selected listeners; NavigationView's header from
// app:headerLayout) and TabLayout (tabs from a ViewPager's page titles).
// Host: SelectItem(item or title) on the menus, Tab.Select() on tabs.
using System;
using Android.Content;
using Android.Host;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    public static class LabelVisibilityMode
    {
        public const int LabelVisibilityAuto = -1;
        public const int LabelVisibilityLabeled = 1;
    }

    public class BottomNavigationView : FrameLayout
    {
        private readonly Menu _menu = new Menu();
        private IOnNavigationItemSelectedListener _selected;
        private IOnNavigationItemReselectedListener _reselected;
        private int _selectedId;

        public BottomNavigationView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public BottomNavigationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _menu.Changed += OnMenuChanged;
            if (attrs is XmlAttributeSet a && a.App("menu") is { } m && ResourceRegistry.ResolveReference(m) is var id && id != 0) InflateMenu(id);
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }

        public interface IOnNavigationItemReselectedListener
        {
            void OnNavigationItemReselected(IMenuItem item);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public IMenu Menu => _menu;
        public int MaxItemCount => 5;

        private void OnMenuChanged(object sender, EventArgs e)
        {
            if (_menu.Size() > 0 && _menu.FindItem(_selectedId) == null)
            {
                _selectedId = _menu.GetItem(0).ItemId;
                foreach (var i in _menu.Items) i.SetChecked(i.ItemId == _selectedId);
            }
        }
        public int LabelVisibilityMode { get; set; } = BottomNavigation.LabelVisibilityMode.LabelVisibilityAuto;
        public bool ItemHorizontalTranslationEnabled { get; set; }

        public void InflateMenu(int resId) => _menu.Inflate(resId);

        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => _selected = listener;
        public void SetOnNavigationItemReselectedListener(IOnNavigationItemReselectedListener listener) => _reselected = listener;

        /// <summary>The checked item; setting it selects that item as a tap would.</summary>
        public int SelectedItemId
        {
            get => _selectedId;
            set { if (_menu.FindItem(value) is { } item) SelectItem(item); }
        }

        /// <summary>Host: taps a bottom tab: reselect when it is the current one, else the listeners decide whether it becomes checked.</summary>
        public bool SelectItem(IMenuItem item)
        {
            if (item == null || !item.IsEnabled) return false;
            if (item.ItemId == _selectedId && _reselected != null)
            {
                _reselected.OnNavigationItemReselected(item);
                return true;
            }
            bool accept = true;
            if (_selected != null) accept = _selected.OnNavigationItemSelected(item);
            if (NavigationItemSelected is { } h)
            {
                var e = new NavigationItemSelectedEventArgs(true, item);
                h(this, e);
                accept = accept && e.Handled;
            }
            if (accept)
            {
                foreach (var i in _menu.Items) i.SetChecked(i == item);
                _selectedId = item.ItemId;
            }
            return accept;
        }

        private readonly Dictionary<int, Badge.BadgeDrawable> _badges = new();

        /// <summary>The badge (a count) on a tab, made if missing.</summary>
        public Badge.BadgeDrawable GetOrCreateBadge(int menuItemId) => _badges.TryGetValue(menuItemId, out var b) ? b : _badges[menuItemId] = new Badge.BadgeDrawable();
        public Badge.BadgeDrawable GetBadge(int menuItemId) => _badges.TryGetValue(menuItemId, out var b) ? b : null;
        public void RemoveBadge(int menuItemId) => _badges.Remove(menuItemId);
    }
}

namespace Google.Android.Material.Badge
{
    /// <summary>A count (or dot) shown on a tab.</summary>
    public class BadgeDrawable : global::Android.Graphics.Drawables.Drawable
    {
        public int Number { get; set; }
        /// <summary>
        /// Zero counts as no number here, so the badge reads as a dot; in Material any number set,
        /// zero included, makes HasNumber true.
        /// </summary>
        public bool HasNumber => Number > 0;
        public bool IsVisible { get; private set; } = true;
        public bool SetVisible(bool visible) { IsVisible = visible; return true; }
        public override string Describe() => HasNumber ? Number.ToString() : "dot";
    }
}

namespace Google.Android.Material.Navigation
{
    public class NavigationView : FrameLayout
    {
        private readonly Menu _menu = new Menu();
        private readonly List<View> _headers = new();
        private IOnNavigationItemSelectedListener _listener;
        private readonly LinearLayout _headerContainer;

        public NavigationView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public NavigationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _headerContainer = new LinearLayout(context) { Orientation = Orientation.Vertical };
            AddView(_headerContainer);
            if (attrs is XmlAttributeSet a)
            {
                if (a.App("headerLayout") is { } h && ResourceRegistry.ResolveReference(h) is var hid && hid != 0) InflateHeaderView(hid);
                if (a.App("menu") is { } m && ResourceRegistry.ResolveReference(m) is var mid && mid != 0) InflateMenu(mid);
            }
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem) { Handled = handled; MenuItem = menuItem; }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public IMenu Menu => _menu;
        public IMenuItem CheckedItem { get; private set; }

        public View GetHeaderView(int index) => index >= 0 && index < _headers.Count ? _headers[index] : null;

        public View InflateHeaderView(int res)
        {
            var v = LayoutInflater.From(Context).Inflate(res, _headerContainer, false);
            AddHeaderView(v);
            return v;
        }

        public void AddHeaderView(View view) { _headers.Add(view); _headerContainer.AddView(view); }

        /// <summary>In a layout, the navigation view's first child is its header (the app's layouts convention).</summary>
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            // Material does not do this: it leaves layout children where they are and takes
            // headers only from app:headerLayout or AddHeaderView.
            var first = Children.FirstOrDefault(c => c != _headerContainer);
            if (first != null && _headers.Count == 0)
            {
                RemoveView(first);
                AddHeaderView(first);
            }
        }
        public void InflateMenu(int resId) => _menu.Inflate(resId);
        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => _listener = listener;
        /// <summary>
        /// An id not in the menu leaves CheckedItem null and every item unchecked here; Material
        /// ignores such an id, and its MenuItem overload throws IllegalArgumentException for an
        /// item not in the menu.
        /// </summary>
        public void SetCheckedItem(int id) { CheckedItem = _menu.FindItem(id); foreach (var i in _menu.Items) i.SetChecked(i.ItemId == id); }
        public void SetCheckedItem(IMenuItem item) => SetCheckedItem(item.ItemId);

        /// <summary>Host: taps a menu item of the drawer.</summary>
        public bool SelectItem(IMenuItem item)
        {
            if (item == null || !item.IsEnabled) return false;
            bool handled = _listener?.OnNavigationItemSelected(item) ?? false;
            if (NavigationItemSelected is { } h)
            {
                var e = new NavigationItemSelectedEventArgs(true, item);
                h(this, e);
                handled |= e.Handled;
            }
            if (handled && item.IsCheckable) SetCheckedItem(item);
            return handled;
        }
    }
}

namespace Google.Android.Material.Tabs
{
    using AndroidX.ViewPager.Widget;

    public class TabLayout : HorizontalScrollView
    {
        private readonly List<Tab> _tabs = new();
        private readonly List<IOnTabSelectedListener> _listeners = new();
        private ViewPager _pager;
        private Tab _selected;

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IOnTabSelectedListener
        {
            void OnTabReselected(Tab tab);
            void OnTabSelected(Tab tab);
            void OnTabUnselected(Tab tab);
        }

        public class TabSelectedEventArgs : EventArgs { public TabSelectedEventArgs(Tab tab) { Tab = tab; } public Tab Tab { get; } }
        public class TabUnselectedEventArgs : EventArgs { public TabUnselectedEventArgs(Tab tab) { Tab = tab; } public Tab Tab { get; } }
        public class TabReselectedEventArgs : EventArgs { public TabReselectedEventArgs(Tab tab) { Tab = tab; } public Tab Tab { get; } }

        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public event EventHandler<TabUnselectedEventArgs> TabUnselected;
        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public class Tab : Java.Lang.Object
        {
            internal TabLayout Parent;
            public string Text { get; private set; }
            public int Position { get; internal set; } = -1;
            public bool IsSelected => Parent?._selected == this;
            public Tab SetText(string text) { Text = text; return this; }
            public Tab SetText(Java.Lang.ICharSequence text) => SetText(text?.ToString());
            /// <summary>Selects the tab (what a tap does).</summary>
            public void Select() => Parent?.SelectTab(this);
        }

        public int TabCount => _tabs.Count;
        public int SelectedTabPosition => _selected?.Position ?? -1;
        public Tab GetTabAt(int index) => index >= 0 && index < _tabs.Count ? _tabs[index] : null;
        public Tab NewTab() => new Tab { Parent = this };
        public void AddTab(Tab tab) => AddTab(tab, _tabs.Count == 0);
        public void AddTab(Tab tab, bool setSelected)
        {
            tab.Parent = this;
            tab.Position = _tabs.Count;
            _tabs.Add(tab);
            if (setSelected) SelectTab(tab);
        }
        /// <summary>
        /// Removed tabs keep their Parent and Position here, so Select on an old tab still acts on
        /// this layout; Material resets each removed tab and clears its parent.
        /// </summary>
        public void RemoveAllTabs() { _tabs.Clear(); _selected = null; }

        public void SelectTab(Tab tab)
        {
            if (tab == _selected)
            {
                if (tab == null) return;
                foreach (var l in _listeners.ToArray()) l.OnTabReselected(tab);
                TabReselected?.Invoke(this, new TabReselectedEventArgs(tab));
                return;
            }
            var old = _selected;
            _selected = tab;
            if (old != null)
            {
                foreach (var l in _listeners.ToArray()) l.OnTabUnselected(old);
                TabUnselected?.Invoke(this, new TabUnselectedEventArgs(old));
            }
            if (tab != null)
            {
                foreach (var l in _listeners.ToArray()) l.OnTabSelected(tab);
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
                if (_pager != null && _pager.CurrentItem != tab.Position) _pager.SetCurrentItem(tab.Position, true);
            }
        }

        /// <summary>One tab per page, titled by the adapter; selecting a tab switches the page and the other way round.</summary>
        public void SetupWithViewPager(ViewPager viewPager) => SetupWithViewPager(viewPager, true);

        /// <summary>
        /// autoRefresh is ignored: tabs are built once, so a later adapter change or
        /// NotifyDataSetChanged leaves them stale, whereas Material with autoRefresh rebuilds them
        /// from the adapter.
        /// </summary>
        public void SetupWithViewPager(ViewPager viewPager, bool autoRefresh)
        {
            _pager = viewPager;
            // A null pager keeps the current tabs, and a repeated call adds another PageSelected
            // handler while the earlier pager keeps its own; Material clears the tabs for null and
            // removes its listener from the previous pager.
            if (viewPager == null) return;
            Populate();
            viewPager.PageSelected += (s, e) => { if (GetTabAt(e.Position) is { } t && t != _selected) SelectTab(t); };
        }

        private void Populate()
        {
            RemoveAllTabs();
            var adapter = _pager?.Adapter;
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++) AddTab(NewTab().SetText(adapter.GetPageTitleFormatted(i)), false);
            if (_tabs.Count > 0) SelectTab(GetTabAt(Math.Min(_pager.CurrentItem, _tabs.Count - 1)));
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
}
