using StudentEngage.Models.Dtos.Pages.Posts;

namespace StudentEngage.Models.Dtos.Pages.PageTimelines
{
    /// <summary>
    /// A page's timeline: the page, the viewer's relation to it, and the first posts.
    /// </summary>
    public class PageTimelineDTO
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public bool IsMyPage { get; set; }
        public bool PageIsReadOnly { get; set; }
        public bool IsLikedPage { get; set; }
        public UserPagePostCollectionDTO UserPagePostCollectionDto { get; set; } = new UserPagePostCollectionDTO();
    }
}
