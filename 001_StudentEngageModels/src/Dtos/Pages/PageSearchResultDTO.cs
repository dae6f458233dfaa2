using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// Pages matching a search, split into the user's own, the ones they like, and the rest
    /// (suggested).
    /// </summary>
    public class PageSearchResultDTO
    {
        public IEnumerable<PageSummaryDTO> OwnedPages { get; set; } = new List<PageSummaryDTO>();
        public IEnumerable<PageSummaryDTO> LikedPages { get; set; } = new List<PageSummaryDTO>();
        public IEnumerable<PageSummaryDTO> SuggestedPages { get; set; } = new List<PageSummaryDTO>();
    }
}
