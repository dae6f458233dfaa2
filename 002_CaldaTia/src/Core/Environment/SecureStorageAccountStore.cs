/*
 * Keeps a JSON list of accounts for each service ID in platform secure storage, blocking the
 * calling thread on each storage call.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Microsoft.Maui.Storage;
using CaldaTia.Core.Common;

namespace CaldaTia.Core.Environment
{
    public static class SecureStorageAccountStore
    {
        public static void SaveAsync(Account account, string serviceId)
        {
            var accounts = FindAccountsForServiceAsync(serviceId);
            // Any stored account with the same Username is replaced, so each username appears at
            // most once per service.
            accounts.RemoveAll(a => a.Username == account.Username);
            accounts.Add(account);

            var serializedAccounts = JsonConvert.SerializeObject(accounts);
            SecureStorage.SetAsync(serviceId, serializedAccounts).GetAwaiter().GetResult();
        }


        public static List<Account> FindAccountsForServiceAsync(string serviceId)
        {
            // Missing, blank or unreadable data, and any storage or JSON error, all yield an empty
            // list.
            try
            {
                string serializedAccounts = SecureStorage.GetAsync(serviceId).GetAwaiter().GetResult();
                if (!string.IsNullOrWhiteSpace(serializedAccounts))
                {
                    return JsonConvert.DeserializeObject<List<Account>>(serializedAccounts);
                }
            }
            catch
            {
            }

            return new List<Account>();
        }
    }
}
