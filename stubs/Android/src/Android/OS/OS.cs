// Stand-in for Android.OS (Mono.Android): Bundle (a key/value map), Handler and Looper (posting to the
// one main loop, Android.Host.MainLoop), Build.VERSION (a fixed API level), Environment (storage paths
// under ActivityHost.DataDirectory), LocaleList, IBinder.
using System;
using System.IO;
using Android.Host;
using Java.Util;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _map = new();

        public Bundle() { }

        public bool ContainsKey(string key) => _map.ContainsKey(key);
        public void Remove(string key) => _map.Remove(key);

        internal void Put(string key, object value) => _map[key] = value;
        /// <summary>
        /// A stored string[], or any type outside the switch, comes back as null, and a float comes
        /// back as a double, whereas Android's Bundle returns the stored value as it was put.
        /// </summary>
        public Java.Lang.Object Get(string key) => _map.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? ToJava(v) : null;

        private static Java.Lang.Object ToJava(object v) => v switch
        {
            string s => s, int i => i, long l => l, bool b => b, double d => d, float f => (double)f, _ => null
        };

        private T GetValue<T>(string key, T def) => _map.TryGetValue(key, out var v) && v is T t ? t : def;

        public void PutString(string key, string value) => _map[key] = value;
        public string GetString(string key) => GetValue<string>(key, null);
        public void PutInt(string key, int value) => _map[key] = value;
        public int GetInt(string key) => GetValue(key, 0);
        public void PutBoolean(string key, bool value) => _map[key] = value;
        public void PutStringArray(string key, string[] value) => _map[key] = value;

        public override string ToString() => "Bundle[{" + string.Join(", ", _map.Select(kv => kv.Key + "=" + kv.Value)) + "}]";
    }

    public class Looper : Java.Lang.Object
    {
        private Looper() { }

        /// <summary>The main looper: Android.Host.MainLoop.</summary>
        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => MainLoop.Current.IsMainThread ? MainLooper : null;
    }

    /// <summary>Posts to the main loop (the only looper here).</summary>
    public class Handler : Java.Lang.Object
    {
        private readonly List<(Action Action, IDisposable Posted)> _posted = new();

        public Handler() { }
        public Handler(Looper looper) { Looper = looper; }

        public Looper Looper { get; } = Looper.MainLooper;

        public bool Post(Action action) => PostDelayed(action, 0);

        /// <summary>
        /// The looper given to the constructor is stored but ignored: every post goes to
        /// MainLoop.Current. The result is always true.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            (Action, IDisposable) entry = default;
            var posted = MainLoop.Current.Post(() => { lock (_posted) _posted.Remove(entry); action(); }, TimeSpan.FromMilliseconds(Math.Max(0, delayMillis)));
            entry = (action, posted);
            lock (_posted) _posted.Add(entry);
            return true;
        }
    }

    public enum BuildVersionCodes
    {
        N = 24, UpsideDownCake = 34
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The API level the stand-in reports (Android 14).</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>Storage state and well-known folder names; external storage is a folder under ActivityHost.DataDirectory.</summary>
    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryPictures => "Pictures";
        public static string DirectoryDocuments => "Documents";
        public static string DirectoryDownloads => "Download";
        public static string ExternalStorageState => MediaMounted;

        /// <summary>
        /// This creates the folder before returning it, whereas Android returns the path without
        /// making sure the directory exists.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Dir(Path.Combine("sdcard", type ?? ""));

        private static Java.IO.File Dir(string sub)
        {
            var p = Path.Combine(ActivityHost.DataDirectory, sub);
            Directory.CreateDirectory(p);
            return new Java.IO.File(p);
        }
    }

    public class LocaleList : Java.Lang.Object
    {
        private readonly Locale[] _locales;
        public LocaleList(params Locale[] list) { _locales = list; }
    }

    public interface IBinder { }

    public class Binder : Java.Lang.Object, IBinder { }
}
