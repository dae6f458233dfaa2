/*
 * A page's timeline for the viewer: page details, whether the viewer owns or likes it, whether it
 * is read-only, and a batch of posts with paging data.
 */
namespace CaldaTia.Core.Pages.PageTimeline
{
    public class UserPageTimeline
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public bool IsMyPage { get; set; }
        public bool PageIsReadOnly { get; set; }
        public bool IsLikedPage { get; set; }
        public UserPagePostCollection UserPagePostCollectionDto { get; set; }
    }
}
