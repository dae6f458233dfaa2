/*
 * Stores values of any type in platform preferences as serialized strings and reads them back
 * through the same serializer.
 */
using System.Collections.Generic;
using Microsoft.Maui.Storage;
using CaldaTia.Core.Serialization;

namespace CaldaTia.Core.Environment
{
    public class SmallSettings : ISmallSettings
    {
        private readonly JsonSerializer _serializer;

        public SmallSettings()
        {
            _serializer = new JsonSerializer();
        }

        public void Set<T>(string key, T value)
        {
            Preferences.Set(key, _serializer.Serialize(value));
        }

        public T Get<T>(string key)
        {
            // An absent key throws KeyNotFoundException instead of returning a default, so callers
            // check ContainsKey first. The empty-string fallback below is not reached for a key
            // found absent here.
            if (!ContainsKey(key))
            {
                throw new KeyNotFoundException(key);
            }

            var value = Preferences.Get(key, string.Empty);
            return _serializer.Deserialize<T>(value);
        }

        public bool ContainsKey(string key)
        {
            return Preferences.ContainsKey(key);
        }

        public void RemoveKey(string key)
        {
            Preferences.Remove(key);
        }
    }
}
