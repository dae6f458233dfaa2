namespace StudentEngage.Models.Dtos.Pages.PageTimelines
{
    /// <summary>
    /// A page's id, name and picture.
    /// </summary>
    public class PageTimelineSummaryDTO
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
    }
}
