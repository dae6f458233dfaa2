// Stand-in for a person finding things on the phone's screen: the views shown (current activity and
// dialogs; list rows through their adapters, the current pager page, open drawers), found by id name or
// text; and picking a menu entry by title wherever it shows (options menu, drawer menu, bottom tabs,
// tab bars). For the Device's commands.
using System;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static class ViewFinder
    {
        /// <summary>The roots on screen, bottom first: the activity's content, then each dialog's content.</summary>
        public static IEnumerable<View> Roots()
        {
            if (ActivityHost.Current is { } a) yield return a.ContentRoot;
            foreach (var d in ActivityHost.Dialogs) yield return d.ContentView;
        }

        /// <summary>Every view shown under root (gone views and their children left out).</summary>
        public static IEnumerable<View> Shown(View root)
        {
            if (root == null || root.Visibility == ViewStates.Gone) yield break;
            yield return root;
            IEnumerable<View> children = root switch
            {
                AndroidX.ViewPager.Widget.ViewPager p => new[] { p.GetPageView(p.CurrentItem) },
                IItemsView items => Enumerable.Range(0, items.ItemCount).Select(items.GetItemView),
                AndroidX.DrawerLayout.Widget.DrawerLayout d => d.Children.Where(c => !d.Drawers.Contains(c) || d.IsDrawerOpen(c)),
                ViewGroup g => g.Children.ToList(),
                _ => Enumerable.Empty<View>()
            };
            foreach (var c in children)
                foreach (var v in Shown(c)) yield return v;
        }

        public static IEnumerable<View> AllShown() => Roots().SelectMany(Shown);

        /// <summary>The views shown whose Resource.Id name is idName (ignoring case), top-most (dialogs) first.</summary>
        public static IEnumerable<View> FindById(string idName, View root = null) =>
            (root != null ? Shown(root) : Roots().Reverse().SelectMany(Shown)).Where(v => string.Equals(v.IdName, idName, StringComparison.OrdinalIgnoreCase));

        /// <summary>The views shown whose text (TextView), image (ImageView's source) or content description equals text (ignoring case).</summary>
        public static IEnumerable<View> FindByText(string text, View root = null) =>
            (root != null ? Shown(root) : Roots().Reverse().SelectMany(Shown)).Where(v =>
                (v is TextView t && string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase)) ||
                (v is ImageView i && string.Equals(i.ImageSource, text, StringComparison.OrdinalIgnoreCase)) ||
                string.Equals(v.ContentDescription, text, StringComparison.OrdinalIgnoreCase));

        /// <summary>Taps the first tappable view: the view itself or the nearest parent that has a click handler.</summary>
        public static bool TapNearestClickable(View v)
        {
            for (var x = v; x != null; x = x.Parent as View)
                if (x.HasOnClickListeners || x is CompoundButton) return x.Tap();
            return v?.Tap() ?? false;
        }

        /// <summary>
        /// Picks an entry by title: the activity's options menu, then shown NavigationView and
        /// BottomNavigationView menus, TabLayout tabs, then a shown view with that text (drawer rows). True if found.
        /// </summary>
        public static bool SelectMenu(string title)
        {
            var a = ActivityHost.Current;
            if (a == null) return false;
            if (ActivityHost.GetOptionsMenu(a)?.FindItemByTitle(title) is { } item && item.IsVisible)
                return ActivityHost.SelectOptionsItem(item, a);
            foreach (var v in AllShown())
            {
                switch (v)
                {
                    case Google.Android.Material.Navigation.NavigationView nav when ((Menu)nav.Menu).FindItemByTitle(title) is { } ni:
                        return nav.SelectItem(ni);
                    case Google.Android.Material.BottomNavigation.BottomNavigationView bottom when ((Menu)bottom.Menu).FindItemByTitle(title) is { } bi:
                        return bottom.SelectItem(bi);
                    case Google.Android.Material.Tabs.TabLayout tabs:
                        for (int i = 0; i < tabs.TabCount; i++)
                            if (string.Equals(tabs.GetTabAt(i).Text, title, StringComparison.OrdinalIgnoreCase)) { tabs.GetTabAt(i).Select(); return true; }
                        break;
                }
            }
            var byText = FindByText(title).FirstOrDefault();
            return byText != null && TapNearestClickable(byText);
        }
    }
}
