using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CaldaTia.Core.DataProviders.Pages
{
    /// <summary>
    /// Holds the owned, liked and suggested page lists for searching. While unfiltered, suggestions
    /// load in steps of 20.
    /// </summary>
    public class SearchedPagesProvider
    {
        public List<PageSummaryDTO> OwnedPages { get; set; } = new List<PageSummaryDTO>();
        
        public List<PageSummaryDTO> LikedPages { get; set; } = new List<PageSummaryDTO>();
        
        public List<PageSummaryDTO> SuggestedPages { get; set; } = new List<PageSummaryDTO>();

        public const int SuggestedPagesTake = 20;
        private TorrarelApi TorrarelApi => Core.Environment.AppEnvironment.Current.TorrarelApi;

        public bool HasMoreResults { get; set; }

        public string SearchTerm { get; set; }

        /// <summary>
        /// Whether the current Pages are filtered by a searchterm.
        /// <br/>
        /// <see cref="Initialize"/> will reset this to false, to show that suggested Pages aren't filtered.
        /// </summary>
        public bool HasPagesFilteredByTerm { get; set; }

        public async Task Initialize()
        {
            var searchTerm = SearchTerm;
            PageSummaryCollectionDTO suggestedPages = await TorrarelApi.GetSuggestedPages(0, SuggestedPagesTake, PageCategory.Premise);
            // A search started while this awaited keeps its own results.
            if (suggestedPages != null && SearchTerm == searchTerm)
            {
                HasMoreResults = suggestedPages.HasMoreResults;
                SuggestedPages = suggestedPages.UserPages.ToList();
            }
        }

        public async Task LoadMoreSuggestedPages()
        {
            // Continues from the number of suggestions already loaded. A null result leaves the
            // list and HasMoreResults unchanged.
            var suggestedPages = await TorrarelApi.GetSuggestedPages(SuggestedPages.Count, SuggestedPagesTake, PageCategory.Premise);
            if (suggestedPages != null)
            {
                HasMoreResults = suggestedPages.HasMoreResults;
                SuggestedPages.AddRange(suggestedPages.UserPages);
            }
        }

        public async Task Search(string searchTerm)
        {
            SearchTerm = searchTerm;

            // An empty term reloads the unfiltered suggestions and then clears the filtered flag.
            if (string.IsNullOrEmpty(searchTerm))
            {
                await Initialize();
                if (SearchTerm == searchTerm)
                {
                    HasPagesFilteredByTerm = false;
                }
                return;
            }

            var searchResult = await TorrarelApi.SearchPages(searchTerm, PageCategory.Premise);
            //Make sure to to update the filtered pages if the new search term has been changed since this task was made.
            if (searchResult == null || SearchTerm != searchTerm)
            {
                return;
            }

            HasPagesFilteredByTerm = true;
            // Search results arrive in one call with no offset, so nothing more can be loaded.
            HasMoreResults = false;
            OwnedPages = searchResult.OwnedPages.ToList();
            LikedPages = searchResult.LikedPages.ToList();
            SuggestedPages = searchResult.SuggestedPages.ToList();
        }
    }
}
