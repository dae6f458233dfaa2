// Stand-in for Android.Views.IMenu / IMenuItem / MenuInflater (Mono.Android): menus hold their items
// (id, title, order, icon, visible, checked); menu XML (res/menu) is read by MenuInflater. Host code
// picks an item with Android.Host.ActivityHost or the owning view (NavigationView, BottomNavigationView).
using System;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }
        int Order { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool IsEnabled { get; }
        bool IsCheckable { get; }
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetIcon(int iconRes);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
    }

    /// <summary>The menu implementation every menu here uses.</summary>
    public class Menu : Java.Lang.Object, IMenu
    {
        private readonly List<MenuItem> _items = new();

        /// <summary>Host: the items, in order.</summary>
        public IReadOnlyList<MenuItem> Items => _items;

        /// <summary>Raised when anything changes (items added/removed).</summary>
        public event EventHandler Changed;

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(this, groupId, itemId, order, title);
            int i = _items.Count;
            while (i > 0 && _items[i - 1].Order > order) i--;
            _items.Insert(i, item);
            Changed?.Invoke(this, EventArgs.Empty);
            return item;
        }

        public IMenuItem FindItem(int id)
        {
            foreach (var i in _items)
            {
                if (i.ItemId == id) return i;
                if (i.SubMenu?.FindItem(id) is { } sub) return sub;
            }
            return null;
        }

        /// <summary>Host: an item by its (case-insensitive) title, searching sub-menus too.</summary>
        public MenuItem FindItemByTitle(string title)
        {
            foreach (var i in _items)
            {
                if (string.Equals(i.Title, title, StringComparison.OrdinalIgnoreCase)) return i;
                if (i.SubMenu is Menu m && m.FindItemByTitle(title) is { } sub) return sub;
            }
            return null;
        }

        public IMenuItem GetItem(int index) => _items[index];
        public int Size() => _items.Count;
        public void Clear() { _items.Clear(); Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Adds the items of a menu XML resource (res/menu/name.xml).</summary>
        public void Inflate(int menuRes)
        {
            var doc = ResourceRegistry.LoadXml(menuRes);
            AddItems(doc.Root, 0);
        }

        private void AddItems(XElement parent, int groupId)
        {
            foreach (var e in parent.Elements())
            {
                var a = new XmlAttributeSet(e);
                if (e.Name.LocalName == "group")
                {
                    var gid = a.Android("id");
                    AddItems(e, gid == null ? 0 : ResourceRegistry.ResolveReference(gid));
                    continue;
                }
                if (e.Name.LocalName != "item") continue;
                var id = a.Android("id");
                var order = a.GetAttributeIntValue(XmlAttributeSet.AndroidNs, "orderInCategory", 0);
                var item = (MenuItem)Add(groupId, id == null ? 0 : ResourceRegistry.ResolveReference(id), order, ResourceRegistry.ResolveValue(a.Android("title")));
                if (a.Android("icon") is { } icon) item.SetIcon(ResourceRegistry.ResolveReference(icon));
                if (a.Android("visible") == "false") item.SetVisible(false);
                if (a.Android("enabled") == "false") item.SetEnabled(false);
                if (a.Android("checkable") == "true") item.SetCheckable(true);
                if (a.Android("checked") == "true") item.SetChecked(true);
                var sub = e.Element("menu");
                if (sub != null)
                {
                    var m = new Menu();
                    m.AddItems(sub, 0);
                    item.SubMenu = m;
                }
            }
        }
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        private readonly Menu _menu;
        private string _title;

        internal MenuItem(Menu menu, int groupId, int itemId, int order, string title)
        {
            _menu = menu; GroupId = groupId; ItemId = itemId; Order = order; _title = title;
        }

        public int ItemId { get; }
        public int GroupId { get; }
        public int Order { get; }
        public string Title => _title;
        public Java.Lang.ICharSequence TitleFormatted => _titleFormatted ?? (_title == null ? null : new Android.Text.SpannableString(_title));
        private Java.Lang.ICharSequence _titleFormatted;
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public bool IsChecked { get; private set; }
        public bool IsCheckable { get; private set; }
        public Drawable Icon { get; private set; }
        /// <summary>Host: the drawable resource id of the icon, 0 if none.</summary>
        public int IconResourceId { get; private set; }
        public IMenu SubMenu { get; internal set; }

        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { _title = title?.ToString(); _titleFormatted = title; return this; }
        public IMenuItem SetIcon(int iconRes) { IconResourceId = iconRes; Icon = Drawable.FromResource(iconRes); return this; }
        /// <summary>
        /// Changing visibility, enabled state, title or icon raises no Changed event here, unlike
        /// Android, whose menu is told when an item changes.
        /// </summary>
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetCheckable(bool checkable) { IsCheckable = checkable; return this; }

        /// <summary>
        /// Sets only this item's flag; unlike Android, checking an item in an exclusive checkable
        /// group does not uncheck the other items.
        /// </summary>
        public IMenuItem SetChecked(bool @checked)
        {
            IsChecked = @checked;
            return this;
        }

        public override string ToString() => _title;
    }

    public class MenuInflater : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored, and this stub has no Inflate method, unlike Android's
        /// MenuInflater.Inflate(int, IMenu); menu XML is read by Menu.Inflate instead.
        /// </summary>
        public MenuInflater(Android.Content.Context context) { }
    }
}
