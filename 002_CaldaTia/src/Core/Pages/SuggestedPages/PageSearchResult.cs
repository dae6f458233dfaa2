/*
 * Groups page search results into suggested, owned and liked page summaries, each held as a
 * separate sequence.
 */
namespace CaldaTia.Core.Pages.SuggestedPages
{
    using System.Collections.Generic;

    public class PageSearchResult
    {
        public IEnumerable<UserPageSummary> SuggestedPages { get; set; }

        public IEnumerable<UserPageSummary> OwnedPages { get; set; }

        public IEnumerable<UserPageSummary> LikedPages { get; set; }
    }
}
