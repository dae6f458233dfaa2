using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// One page of a page listing; HasMoreResults is set when a further one exists.
    /// </summary>
    public class PageSummaryCollectionDTO
    {
        public IEnumerable<PageSummaryDTO> UserPages { get; set; } = new List<PageSummaryDTO>();
        public bool HasMoreResults { get; set; }
    }
}
