using System.Collections.Generic;
using StudentEngage.Models.Dtos.Feed;

namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// A page's details and one page of its posts (Feed). NumLikes is null when the count is not
    /// shown to the viewer.
    /// </summary>
    public class PageInfoDTO
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public int? NumLikes { get; set; }
        public string Information { get; set; }
        public string OpeningHours { get; set; }
        public string Website { get; set; }
        public string WebsiteName { get; set; }
        public string Location { get; set; }
        public string Address { get; set; }
        public string ImageUrl { get; set; }
        public bool IsMyPage { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsLiked { get; set; }
        public List<FeedPostDTO> Feed { get; set; } = new List<FeedPostDTO>();
    }
}
