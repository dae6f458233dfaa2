// Stand-in for Android.Content.Context / ContextWrapper (Mono.Android). A context reaches the app's
// resources, files (under ActivityHost.DataDirectory), system services and starts activities through
// Android.Host.ActivityHost.
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.Views;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768 }

    public abstract class Context : Java.Lang.Object
    {
        public const string AccessibilityService = "accessibility";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string WindowService = "window";
        public const string DownloadService = "download";
        public const string VibratorService = "vibrator";
        public const string AudioService = "audio";

        public virtual Context ApplicationContext => (Context)Application.Context ?? this;
        public virtual Context BaseContext => this;
        public virtual Resources Resources => Resources.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual string PackageName => ActivityHost.PackageName;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName };
        public virtual AssetManager Assets => AssetManager.Instance;
        public virtual Resources.Theme Theme => null;

        public virtual Java.IO.File FilesDir => Dir("files");
        public virtual Java.IO.File CacheDir => Dir("cache");
        public virtual Java.IO.File ExternalCacheDir => Dir("external/cache");
        public virtual Java.IO.File DataDir => Dir("");

        /// <summary>The app's external files folder (type: a sub-folder such as Environment.DirectoryPictures, or null).</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type) => Dir(type == null ? "external/files" : Path.Combine("external/files", type));

        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Dir("app_" + name);

        private static Java.IO.File Dir(string sub)
        {
            var path = Path.Combine(ActivityHost.DataDirectory, sub);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            AccessibilityService => Android.Views.Accessibility.AccessibilityManager.Instance,
            InputMethodService => Android.Views.InputMethods.InputMethodManager.Instance,
            LayoutInflaterService => LayoutInflater.From(this),
            _ => null
        };

        /// <summary>Outside an activity, Android requires ActivityFlags.NewTask (and throws without it).</summary>
        public virtual void StartActivity(Intent intent)
        {
            if (!intent.Flags.HasFlag(ActivityFlags.NewTask))
                throw new Java.Lang.RuntimeException("AndroidRuntimeException: Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            ActivityHost.StartActivity(this, intent, -1, null);
        }
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public Java.Lang.ICharSequence GetText(int resId) => new Android.Text.SpannableString(GetString(resId));

        public virtual Context CreateConfigurationContext(Configuration overrideConfiguration) => new ContextWrapper(this, overrideConfiguration);

        public virtual Permission CheckSelfPermission(string permission) => ActivityHost.GetPermission(permission);
        public virtual Permission CheckCallingOrSelfPermission(string permission) => ActivityHost.GetPermission(permission);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { ActivityHost.RegisterReceiver(this, receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => ActivityHost.UnregisterReceiver(receiver);
        public virtual void SendBroadcast(Intent intent) => ActivityHost.SendBroadcast(this, intent);

        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new TypedArray(set, attrs);
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(set, attrs);
    }

    public class ContextWrapper : Context
    {
        private Context _base;
        private readonly Resources _resources;

        public ContextWrapper(Context @base) { _base = @base; }

        internal ContextWrapper(Context @base, Configuration configuration) : this(@base)
        {
            _resources = new Resources(configuration);
        }

        public override Context BaseContext => _base ?? this;

        /// <summary>Starts through the base context (an activity needs no NewTask flag).</summary>
        public override void StartActivity(Intent intent)
        {
            if (_base != null && _base != this) _base.StartActivity(intent);
            else base.StartActivity(intent);
        }
        public override Resources Resources => _resources ?? (_base != null && _base != this ? _base.Resources : base.Resources);

        /// <summary>Sets the base context; activities and the application get theirs from ActivityHost when created.</summary>
        protected virtual void AttachBaseContext(Context @base) { _base = @base; }
        internal void DoAttachBaseContext(Context @base) => AttachBaseContext(@base);
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { }
        protected ContextThemeWrapper() : base(null) { }
    }
}
