// Stand-in for Android.Content.ISharedPreferences (Mono.Android): key/value settings per name, kept
// in a JSON file under ActivityHost.DataDirectory/shared_prefs so they survive an app restart.
using System;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Open_ = new();
        private readonly string _file;
        private readonly Dictionary<string, JsonElement> _values;

        private SharedPreferences(string file)
        {
            _file = file;
            _values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) ?? new()
                : new();
        }

        public static SharedPreferences Open(string name)
        {
            var file = Path.Combine(Android.Host.ActivityHost.DataDirectory, "shared_prefs", name + ".json");
            lock (Open_)
            {
                if (!Open_.TryGetValue(file, out var p)) Open_[file] = p = new SharedPreferences(file);
                return p;
            }
        }

        private bool TryGet(string key, out JsonElement e) { lock (_values) return _values.TryGetValue(key, out e); }
        /// <summary>
        /// A stored value that is not a string gives defValue here, while Android throws
        /// ClassCastException.
        /// </summary>
        public string GetString(string key, string defValue) => TryGet(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        private void Save(Dictionary<string, object> puts, HashSet<string> removes, bool clear)
        {
            lock (_values)
            {
                if (clear) _values.Clear();
                foreach (var r in removes) _values.Remove(r);
                foreach (var p in puts) _values[p.Key] = JsonSerializer.SerializeToElement(p.Value);
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                File.WriteAllText(_file, JsonSerializer.Serialize(_values));
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _prefs;
            private readonly Dictionary<string, object> _puts = new();
            private readonly HashSet<string> _removes = new();
            private bool _clear;
            public Editor(SharedPreferences prefs) { _prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { if (value == null) return Remove(key); _puts[key] = value; return this; }
            public ISharedPreferencesEditor Remove(string key) { _puts.Remove(key); _removes.Add(key); return this; }
            /// <summary>
            /// Returns true or throws if the file write fails, while Android returns false on a
            /// failed write.
            /// </summary>
            public bool Commit() { _prefs.Save(_puts, _removes, _clear); return true; }
        }
    }
}
