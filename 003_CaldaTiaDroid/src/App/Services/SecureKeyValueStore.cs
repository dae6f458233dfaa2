using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Platform
{
    /// <summary>
    /// The app's secure store (session token, institution subdomain ...): values kept as JSON in one
    /// private file of the app's data folder, written through on every change, so a signed-in
    /// session is still there when the app starts again. The settings database is a different
    /// file, so deleting it at logout leaves this store alone (logout removes the token itself).
    /// </summary>
    public class SecureKeyValueStore : IKeyValueStore
    {
        private readonly object _lock = new object();
        private readonly string _path;
        private JObject _values;

        public SecureKeyValueStore(string path)
        {
            _path = path;
        }

        public void Backup(string token, object value)
        {
            lock (_lock)
            {
                if (value == null)
                {
                    Values.Remove(token);
                }
                else
                {
                    Values[token] = JToken.FromObject(value);
                }
                Save();
            }
        }

        public T Restore<T>(string token)
        {
            return Restore(token, default(T));
        }

        public T Restore<T>(string token, T defaultValue)
        {
            lock (_lock)
            {
                return Values.TryGetValue(token, out var value) && value.Type != JTokenType.Null ? value.ToObject<T>() : defaultValue;
            }
        }

        public bool ContainsKey(string token)
        {
            lock (_lock)
            {
                return Values.ContainsKey(token);
            }
        }

        public bool RemoveKey(string token)
        {
            lock (_lock)
            {
                var removed = Values.Remove(token);
                if (removed)
                {
                    Save();
                }
                return removed;
            }
        }

        /// <summary>Read from the file on first use; a missing or unreadable file is an empty store.</summary>
        private JObject Values
        {
            get
            {
                if (_values == null)
                {
                    try
                    {
                        _values = File.Exists(_path) ? JObject.Parse(File.ReadAllText(_path)) : new JObject();
                    }
                    catch (Exception)
                    {
                        _values = new JObject();
                    }
                }
                return _values;
            }
        }

        /// <summary>Written to a temporary file first, so a crash mid-write keeps the previous store.</summary>
        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            var temporary = _path + ".tmp";
            File.WriteAllText(temporary, Values.ToString(Formatting.None));
            File.Move(temporary, _path, true);
        }
    }
}
