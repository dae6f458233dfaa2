/*
 * Presents sports organisation pages as one alphabetical list loaded in a single call, with no
 * paging. Initialize runs an empty-term search in the SportsOrganisation category and joins the
 * owned, liked and suggested groups in that order before sorting by Name. A page that appears in
 * more than one group stays in the list once per group. If the search returns null, the list stays
 * empty. Count and the indexer read SupportHubPages, not Pages.
 */
using StudentEngage.Models.Dtos.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models;
using CaldaTia.Core.DataProviders.Pages;

namespace CaldaTia.Core.DataProviders.Pages
{
    public class SupportHubPagesProvider : IOwnedPagesProvider
    {
        public List<PageSummaryDTO> Pages { get; set; }
        public bool HasMorePages { get; set; }

        private TorrarelApi TorrarelApi => Core.Environment.AppEnvironment.Current.TorrarelApi;
        public PageSummaryDTO this[int index] => SupportHubPages[index];

        public int Count => SupportHubPages?.Count ?? 0;
        public Action DataUpdated { get; set; }

        public List<PageSummaryDTO> SupportHubPages;

        public async Task Initialize()
        {
            HasMorePages = false;
            SupportHubPages = new List<PageSummaryDTO>();
            PageSearchResultDTO externalSportsOrganisationsSearch = await TorrarelApi.SearchPages(string.Empty, PageCategory.SportsOrganisation);
                if (externalSportsOrganisationsSearch != null)
                {
                    SupportHubPages.AddRange(externalSportsOrganisationsSearch.OwnedPages);
                    SupportHubPages.AddRange(externalSportsOrganisationsSearch.LikedPages);
                    SupportHubPages.AddRange(externalSportsOrganisationsSearch.SuggestedPages);
                    SupportHubPages = SupportHubPages.OrderBy(p => p.Name).ToList();
                }
        }

        /// <summary>
        /// Paging is not supported here: the flag is set to false and the call completes at once.
        /// </summary>
        public Task LoadMorePages()
        {
            HasMorePages = false;
            return Task.CompletedTask;
        }
    }
}
