/*
 * Keeps the page lists for a search screen and fills them from TorrarelApi. With no term it shows
 * suggested pages, fetched in batches of SuggestedPagesTake and extended by offset. With a term it
 * replaces the owned, liked and suggested lists with search results in one step. SearchTerm is the
 * shared guard between overlapping calls: each awaiting method remembers the term it started with
 * and drops its result if SearchTerm changed meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CaldaTia.Core.Pages.SuggestedPages
{
    public class SearchedPagesProvider
    {
        public List<UserPageSummary> OwnedPages { get; set; } = new List<UserPageSummary>();
        public List<UserPageSummary> LikedPages { get; set; } = new List<UserPageSummary>();
        public List<UserPageSummary> SuggestedPages { get; set; } = new List<UserPageSummary>();

        public const int SuggestedPagesTake = 20;
        TorrarelApi TorrarelApi => Environment.AppEnvironment.Current.TorrarelApi;

        public bool HasMoreResults { get; set; }
        public string SearchTerm { get; set; }

        public bool HasPagesFilteredByTerm { get; set; }

        public async Task Initialize()
        {
            var searchTerm = SearchTerm;
            var pagesResult = await TorrarelApi.GetSuggestedPages(0, SuggestedPagesTake, PageCategory.Default);
            // A search started while this awaited keeps its own results.
            if (pagesResult != null && SearchTerm == searchTerm)
            {
                HasMoreResults = pagesResult.HasMoreResults;
                SuggestedPages = pagesResult.UserPages.ToList();
            }
        }

        public async Task LoadMoreSuggestedPages()
        {
            // The current count is the offset, so with 20 pages loaded it asks for the next 20
            // from item 20. With no SearchTerm check, the batch is appended to whichever
            // SuggestedPages list is current when the call returns.
            var otherPagesResult = await TorrarelApi.GetSuggestedPages(SuggestedPages.Count, SuggestedPagesTake, PageCategory.Default);
            if (otherPagesResult != null)
            {
                HasMoreResults = otherPagesResult.HasMoreResults;
                SuggestedPages.AddRange(otherPagesResult.UserPages);
            }
        }

        public async Task Search(string searchTerm)
        {
            // Set before any await, so any earlier call still in flight sees a different term and
            // discards its result.
            SearchTerm = searchTerm;
            if (string.IsNullOrEmpty(searchTerm))
            {
                // Only SuggestedPages and HasMoreResults are refreshed here, so OwnedPages and
                // LikedPages keep what the last search set.
                await Initialize();
                // Initialize may return after a newer search has set SearchTerm, so the flag is
                // cleared only if this empty search is still current.
                if (SearchTerm == searchTerm)
                    HasPagesFilteredByTerm = false;
                return;
            }

            var resultsCategory = await TorrarelApi.SearchPages(searchTerm, PageCategory.Default);

            if (resultsCategory == null)
                return;

            if (SearchTerm != searchTerm)
                return;

            HasPagesFilteredByTerm = true;
            // Search results arrive in one call, so paging is switched off until the term is
            // cleared again.
            HasMoreResults = false;
            OwnedPages = resultsCategory.OwnedPages.ToList();
            LikedPages = resultsCategory.LikedPages.ToList();
            SuggestedPages = resultsCategory.SuggestedPages.ToList();
        }
    }
}
