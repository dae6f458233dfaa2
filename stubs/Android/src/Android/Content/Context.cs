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
    public enum FileCreationMode { Private = 0 }

    public abstract class Context : Java.Lang.Object
    {
        public const string AccessibilityService = "accessibility";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        public virtual Context ApplicationContext => Application.Context ?? this;
        public virtual Context BaseContext => this;
        public virtual Resources Resources => Resources.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual string PackageName => ActivityHost.PackageName;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName };

        public virtual Java.IO.File FilesDir => Dir("files");
        public virtual Java.IO.File CacheDir => Dir("cache");

        /// <summary>The app's external files folder (type: a sub-folder such as Environment.DirectoryPictures, or null).</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type) => Dir(type == null ? "external/files" : Path.Combine("external/files", type));

        private static Java.IO.File Dir(string sub)
        {
            var path = Path.Combine(ActivityHost.DataDirectory, sub);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        /// <summary>
        /// Only the three service names above resolve here; any other name, such as "clipboard",
        /// gives null in this stub, while Android returns that system service.
        /// </summary>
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

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual Context CreateConfigurationContext(Configuration overrideConfiguration) => new ContextWrapper(this, overrideConfiguration);

        public virtual Permission CheckSelfPermission(string permission) => ActivityHost.GetPermission(permission);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        /// <summary>
        /// Always returns null in this stub, whereas Android returns the first sticky broadcast
        /// that matches the filter, if there is one.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { ActivityHost.RegisterReceiver(this, receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => ActivityHost.UnregisterReceiver(receiver);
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
        protected ContextThemeWrapper() : base(null) { }
    }
}
