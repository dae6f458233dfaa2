// Stand-in for what a person sees on the phone's screen: a text description of the current
// activity's view tree (ids, texts, images, visibility, checked/enabled, list rows laid out through their
// adapters, the current pager page, open drawers, menus and tabs), the dialogs shown and new toasts.
// The Device prints it; tests read it.
using System;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static class ScreenDump
    {
        /// <summary>The whole screen: activity, view tree, dialogs, toasts shown since the last call.</summary>
        public static string Describe(bool includeToasts = true)
        {
            var sb = new StringBuilder();
            var a = ActivityHost.Current;
            if (ActivityHost.OpenedExternal is { } opened) sb.AppendLine($"Opened: {opened.Action} {opened.DataString}");
            if (a == null) sb.AppendLine("(no activity)");
            else
            {
                var title = a is AndroidX.AppCompat.App.AppCompatActivity ac && ac.SupportActionBar?.Title is { } t ? t : a.Title;
                sb.AppendLine($"Activity: {a.GetType().Name}{(title != null ? "  \"" + title + "\"" : "")}");
                if (a.ContentRoot.ChildCount > 0) Append(sb, a.ContentRoot.GetChildAt(0), 1);
            }
            foreach (var d in ActivityHost.Dialogs) AppendDialog(sb, d);
            if (includeToasts)
                foreach (var toast in ActivityHost.TakeToasts()) sb.AppendLine($"Toast: \"{toast}\"");
            return sb.ToString();
        }

        public static void AppendDialog(StringBuilder sb, Dialog d)
        {
            sb.AppendLine($"Dialog: {d.GetType().Name}{(d.Title != null ? " \"" + d.Title + "\"" : "")}");
            if (d.Message != null) sb.AppendLine($"  message: \"{d.Message}\"");
            if (d.Items != null)
                for (int i = 0; i < d.Items.Count; i++)
                    sb.AppendLine($"  item {i}: \"{d.Items[i]}\"{(d.CheckedItem == i ? " [checked]" : "")}");
            if (d.ContentView.ChildCount > 0) Append(sb, d.ContentView.GetChildAt(0), 1);
            var buttons = d.Buttons.OrderBy(b => b.Key).Select(b => $"[{b.Value}]");
            if (d.Buttons.Count > 0) sb.AppendLine("  buttons: " + string.Join(" ", buttons));
        }

        /// <summary>One view and what it holds, indented; gone views (and their children) are left out.</summary>
        public static void Append(StringBuilder sb, View v, int depth)
        {
            if (v == null || v.Visibility == ViewStates.Gone) return;
            sb.Append(new string(' ', depth * 2)).AppendLine(Line(v));
            switch (v)
            {
                case IItemsView items when v is not AndroidX.ViewPager.Widget.ViewPager:
                    int n = items.ItemCount;
                    for (int i = 0; i < n; i++)
                    {
                        sb.Append(new string(' ', (depth + 1) * 2)).AppendLine($"#{i}");
                        Append(sb, items.GetItemView(i), depth + 2);
                    }
                    return;
                case AndroidX.ViewPager.Widget.ViewPager pager:
                    Append(sb, pager.GetPageView(pager.CurrentItem), depth + 1);
                    return;
                case AndroidX.DrawerLayout.Widget.DrawerLayout drawer:
                    var drawers = drawer.Drawers.ToList();
                    foreach (var c in drawer.Children.Where(c => !drawers.Contains(c))) Append(sb, c, depth + 1);
                    foreach (var c in drawers.Where(drawer.IsDrawerOpen))
                    {
                        sb.Append(new string(' ', (depth + 1) * 2)).AppendLine("(drawer open)");
                        Append(sb, c, depth + 2);
                    }
                    return;
                case Google.Android.Material.BottomNavigation.BottomNavigationView bottom:
                    foreach (var item in ((Menu)bottom.Menu).Items.Where(i => i.IsVisible))
                        sb.Append(new string(' ', (depth + 1) * 2)).AppendLine($"tab \"{item.Title}\"{(item.ItemId == bottom.SelectedItemId ? " [selected]" : "")}{(bottom.GetBadge(item.ItemId) is { IsVisible: true } badge ? " (" + badge.Describe() + ")" : "")}");
                    break;
                case Google.Android.Material.Navigation.NavigationView nav:
                    foreach (var item in ((Menu)nav.Menu).Items.Where(i => i.IsVisible))
                        sb.Append(new string(' ', (depth + 1) * 2)).AppendLine($"menu \"{item.Title}\"{(item.IsChecked ? " [checked]" : "")}");
                    break;
                case Google.Android.Material.Tabs.TabLayout tabs:
                    for (int i = 0; i < tabs.TabCount; i++)
                        sb.Append(new string(' ', (depth + 1) * 2)).AppendLine($"tab \"{tabs.GetTabAt(i).Text}\"{(tabs.GetTabAt(i).IsSelected ? " [selected]" : "")}");
                    break;
            }
            if (v is ViewGroup g)
                foreach (var c in g.Children) Append(sb, c, depth + 1);
        }

        /// <summary>One line for a view: type, id name, text/hint, image, state.</summary>
        public static string Line(View v)
        {
            var sb = new StringBuilder(v.GetType().Name);
            if (v.IdName is { } id) sb.Append(" #").Append(id);
            switch (v)
            {
                case EditText e:
                    sb.Append($" \"{e.Text}\"");
                    if (string.IsNullOrEmpty(e.Text) && e.Hint != null) sb.Append($" (hint \"{e.Hint}\")");
                    break;
                case TextView t when t.Text.Length > 0:
                    sb.Append($" \"{t.Text}\"");
                    break;
                case ImageView i when i.ImageSource != null:
                    sb.Append($" image={i.ImageSource}");
                    break;
                case AndroidX.AppCompat.Widget.Toolbar tb when tb.Title != null:
                    sb.Append($" \"{tb.Title}\"");
                    break;
                case Android.Webkit.WebView w:
                    sb.Append($" {(w.Html != null ? "" : w.Url + " ")}{(w.Text != null ? "\"" + w.Text + "\"" : "")}".TrimEnd());
                    break;
                case ProgressBar:
                    sb.Append(" (busy)");
                    break;
            }
            if (v.Visibility == ViewStates.Invisible) sb.Append(" [invisible]");
            if (!v.Enabled) sb.Append(" [disabled]");
            if (v is CompoundButton cb) sb.Append(cb.Checked ? " [checked]" : " [unchecked]");
            if (v is AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout srl && srl.Refreshing) sb.Append(" [refreshing]");
            if (v.ContentDescription != null && v is not TextView) sb.Append($" (\"{v.ContentDescription}\")");
            return sb.ToString();
        }
    }
}
