// Stand-in for Microsoft.Maui.Storage.SecureStorage (Microsoft.Maui.Essentials), which on Android keeps
// values encrypted in the keystore-backed preferences. Here the values live in memory for the life of
// the process (the stand-in phone's app session).
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Microsoft.Maui.Storage
{
    public static class SecureStorage
    {
        private static readonly ConcurrentDictionary<string, string> Values = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Completes with null when nothing is stored under the key.
        /// </summary>
        public static Task<string> GetAsync(string key) =>
            Task.FromResult(Values.TryGetValue(key, out var value) ? value : null);

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new System.ArgumentNullException(nameof(value));
            Values[key] = value;
            return Task.CompletedTask;
        }
    }
}
