// Stand-in for Microsoft.Maui.Storage.Preferences (Microsoft.Maui.Essentials), which on Android keeps
// small string values in the app's shared preferences. Here the values live in memory for the life
// of the process (the stand-in phone's app session).
using System.Collections.Concurrent;

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        private static readonly ConcurrentDictionary<string, string> Values = new ConcurrentDictionary<string, string>();

        public static bool ContainsKey(string key) => Values.ContainsKey(key);

        /// <summary>
        /// Returns defaultValue when the key has never been set (or was removed).
        /// </summary>
        public static string Get(string key, string defaultValue) =>
            Values.TryGetValue(key, out var value) ? value : defaultValue;

        /// <summary>
        /// Setting null removes the key, as the platform does.
        /// </summary>
        public static void Set(string key, string value)
        {
            if (value == null)
                Values.TryRemove(key, out _);
            else
                Values[key] = value;
        }

        public static void Remove(string key) => Values.TryRemove(key, out _);
    }
}
