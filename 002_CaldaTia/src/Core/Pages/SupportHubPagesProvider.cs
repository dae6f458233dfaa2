/*
 * Supplies the support-hub page list behind IOwnedPagesProvider. Initialize fetches the list in
 * one search call, and the indexer and Count then read the cached SupportHubPages list. Both
 * Initialize and LoadMorePages set HasMorePages to false, so the whole list comes from that single
 * call.
 */
namespace CaldaTia.Core.Pages
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using CaldaTia.Core.Clients.Pages;
    using CaldaTia.Core.Environment;
    using CaldaTia.Core.Extensions.Domainy;
    using CaldaTia.Core.Pages.SuggestedPages;
    using CaldaTia.Core.ViewModels.SelectionViewModels;

    using ZalvoVik.Domain;

    public class SupportHubPagesProvider : IOwnedPagesProvider
    {
        public List<UserPageSummary> SupportHubPages;

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public List<UserPageSummary> Pages { get; set; }

        public bool HasMorePages { get; set; }

        public UserPageSummary this[int index] => this.SupportHubPages[index];

        /// <summary>
        /// Reports 0 until Initialize has built the list.
        /// </summary>
        public int Count => this.SupportHubPages?.Count ?? 0;

        public System.Action DataUpdated { get; set; }

        public async Task Initialize()
        {
            this.HasMorePages = false;
            this.SupportHubPages = new List<UserPageSummary>();

            // Requests the support-hub pages with no text filter; the API returns them split into
            // owned, liked and suggested groups.
            PageSearchResult results = await this.TorrarelApi.SearchPages(
                                           string.Empty,
                                           PageCategory.SupportHub);

            if (results != null)
            {
                this.SupportHubPages.AddRange(results.OwnedPages);
                this.SupportHubPages.AddRange(results.LikedPages);
                this.SupportHubPages.AddRange(results.SuggestedPages);
                // OrderBy is stable, so pages that share a name keep the owned, liked, suggested
                // order, and a page that appears in two groups is listed twice.
                this.SupportHubPages = this.SupportHubPages.OrderBy(p => p.Name).ToList();
            }
        }

        public async Task LoadMorePages()
        {
            this.HasMorePages = false;
        }
    }
}
