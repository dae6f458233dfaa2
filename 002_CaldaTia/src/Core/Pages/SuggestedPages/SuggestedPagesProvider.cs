/*
 * Holds a growing list of suggested pages from TorrarelApi, read by count and index, and notifies
 * DataUpdated when a full reload ends. Initialize reloads from offset zero, while LoadMorePages
 * appends the next batch at the current count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CaldaTia.Core.Pages.SuggestedPages
{
    public class SuggestedPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;
        TorrarelApi TorrarelApi => Environment.AppEnvironment.Current.TorrarelApi;
        public List<UserPageSummary> Pages { get; set; }
        public int Count => Pages?.Count ?? 0;

        public bool HasMorePages { get; set; }
        public UserPageSummary this[int index] => Pages[index];

        public Action DataUpdated { get; set; }

        public async Task Initialize()
        {
            // Asks for at least NumberOfPagesToFetch pages, or as many as are already shown: with
            // 45 loaded it fetches 45 from offset 0, so a refresh keeps the list length.
            var pagesResult = await TorrarelApi.GetSuggestedPages(0, Count <= NumberOfPagesToFetch ? NumberOfPagesToFetch : Count, PageCategory.Default);
            if (pagesResult != null)
            {
                Pages = pagesResult.UserPages.ToList();
                HasMorePages = pagesResult.HasMoreResults;
            }

            // Fires even when the call returned null and Pages was left unchanged.
            DataUpdated?.Invoke();
        }

        public async Task LoadMorePages()
        {
            var otherPagesResult = await TorrarelApi.GetSuggestedPages(Count, NumberOfPagesToFetch, PageCategory.Default);
            if (otherPagesResult != null)
            {
                // Pages stays null until Initialize gets a result, so Initialize must succeed
                // before this is called.
                Pages.AddRange(otherPagesResult.UserPages);
                HasMorePages = otherPagesResult.HasMoreResults;
            }
        }
    }
}
