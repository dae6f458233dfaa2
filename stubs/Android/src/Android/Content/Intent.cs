// Stand-in for Android.Content.Intent (Mono.Android): action, data, type, flags, extras and the
// activity class it names (Intent(context, typeof(X))); ActivityHost starts it.
using System;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        SingleTop = 0x20000000, NewTask = 0x10000000, ClearTop = 0x04000000,
        ClearTask = 0x00008000,
        GrantReadUriPermission = 0x1
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        private Bundle _extras;
        private readonly List<string> _categories = new();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// The context is ignored in this stub and only the class is kept, while Android takes the
        /// package name from the context to build the intent's component.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; set; }
        public ClipData ClipData { get; set; }

        /// <summary>Host: the activity class this intent starts (null for an implicit intent).</summary>
        public Type ComponentType { get; set; }

        public string DataString => Data?.ToString();

        /// <summary>The extras (the live bundle here), or null when none were put.</summary>
        public Bundle Extras => _extras;

        private Bundle E => _extras ??= new Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        /// <summary>
        /// Categories are kept in a list here, so adding the same category twice stores it twice,
        /// while Android keeps a set. Nothing in this stub reads them back.
        /// </summary>
        public Intent AddCategory(string category) { _categories.Add(category); return this; }

        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { E.Put(name, value); return this; }

        public string GetStringExtra(string name) => _extras?.GetString(name);
        public void RemoveExtra(string name) => _extras?.Remove(name);

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        public override string ToString() =>
            $"Intent {{ {(Action != null ? "act=" + Action + " " : "")}{(Data != null ? "dat=" + Data + " " : "")}{(Type != null ? "typ=" + Type + " " : "")}{(ComponentType != null ? "cmp=" + ComponentType.Name + " " : "")}{(_extras != null ? "extras=" + _extras : "")}}}";
    }

    public class IntentFilter : Java.Lang.Object
    {
        public IntentFilter() { }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
    }

    public class ClipData : Java.Lang.Object
    {
        /// <summary>
        /// The list is never filled, so ItemCount is always 0 and GetItemAt always throws, while an
        /// Android ClipData is always built with at least one item.
        /// </summary>
        private readonly List<Item> _items = new();

        public int ItemCount => _items.Count;
        public Item GetItemAt(int index) => _items[index];

        public class Item : Java.Lang.Object
        {
            public Android.Net.Uri Uri { get; }
        }
    }

    /// <summary>Opens content: file:// and plain paths from the machine's file system.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public System.IO.Stream OpenInputStream(Android.Net.Uri uri) => System.IO.File.OpenRead(uri.LocalPath);

        public string GetType(Android.Net.Uri uri)
        {
            var ext = System.IO.Path.GetExtension(uri.LocalPath).ToLowerInvariant();
            return ext switch { ".jpg" or ".jpeg" => "image/jpeg", ".png" => "image/png", ".gif" => "image/gif", ".pdf" => "application/pdf", ".mp4" => "video/mp4", ".txt" => "text/plain", _ => null };
        }
    }

    public interface IDialogInterface
    {
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(IDialogInterface dialog, int which) { Dialog = dialog; Which = which; }
        public int Which { get; }
        public IDialogInterface Dialog { get; }
    }

    public class DialogMultiChoiceClickEventArgs : EventArgs
    {
        public DialogMultiChoiceClickEventArgs(int which, bool isChecked) { Which = which; IsChecked = isChecked; }
        public int Which { get; }
        public bool IsChecked { get; }
    }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
    }
}
