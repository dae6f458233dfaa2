/*
 * Keeps a growing list of the user's liked pages, fetched from the Torrarel API in batches of 20.
 * Initialize replaces the list and then raises DataUpdated. LoadMorePages appends the next batch,
 * starting at the current count, and does not raise DataUpdated. HasMorePages follows the latest
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Pages
{
    public class LikedPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;

        public List<UserPageSummary> Pages { get; set; } = new List<UserPageSummary>();

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public int Count => Pages?.Count ?? 0;

        public bool HasMorePages { get; set; }

        public UserPageSummary this[int index] => Pages[index];

        public Action DataUpdated { get; set; }

        public async Task Initialize()
        {
            // A reload asks for at least one batch, and for every page already held if that is
            // more: a count of 5 requests 20, a count of 45 requests 45.
            var response = await TorrarelApi.GetLikedPages(0, Count <= NumberOfPagesToFetch ? NumberOfPagesToFetch : Count, Framework.PageCategory.Default);

            if (response != null)
            {
                Pages = response.UserPages.ToList();
                HasMorePages = response.HasMoreResults;
            }

            // Raised even when the response was null and Pages was left unchanged.
            DataUpdated?.Invoke();
        }

        public async Task LoadMorePages()
        {
            // The offset is the current count, so 40 held pages fetches items 40 to 59.
            var response = await TorrarelApi.GetLikedPages(Count, NumberOfPagesToFetch, Framework.PageCategory.Default);

            if (response != null)
            {
                Pages.AddRange(response.UserPages);
                HasMorePages = response.HasMoreResults;
            }
        }

        public IEnumerable<int> LikedPageIds => Pages.Select(p => p.Id);
    }
}
