/*
 * Keeps a user id in the data cache under a fixed key and offers pass-through hooks: loading does
 * nothing, a user name comes back unchanged, an unavailable-API response is null, and a modified
 * response is the given result.
 */
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Network
{
    internal static class MockApi
    {
        private const string MockIdKey = "MockId";

        public static string MockUserId
        {
            // Reads and writes go straight to DataAccess's cache under MockIdKey, so every caller
            // shares one value.
            get => DataAccess.ReadCache<string>(MockIdKey);
            set => DataAccess.PutInCache<string>(MockIdKey, value);
        }

        internal static async Task LoadMockApi()
        {
        }

        internal static string GetUserNameAndSetMockIndex(string userName)
        {
            return userName;
        }

        internal static async Task<T> GetUnavailableApisResponse<T>(string callerName) where T : class
        {
            return default(T);
        }

        internal static async Task<T> ModifyResponse<T>(T result, string callerName) where T : class
        {
            return result;
        }
    }
}
