using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A post on a page. Body travels URL-encoded; MoreBodyText is set when Body holds less than
    /// the full text.
    /// </summary>
    public class UserPagePostDTO
    {
        public int PostId { get; set; }
        public int PageId { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Body decoded on each read; a null Body gives null.
        /// </summary>
        public string URLDecodedBody => System.Web.HttpUtility.UrlDecode(Body);
        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        public int LikeCount { get; set; }
        public int CommentCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public bool IsAuthor { get; set; }
        public bool IsArchived { get; set; }
        public List<PagePostAttachmentDTO> Attachments { get; set; } = new List<PagePostAttachmentDTO>();
    }
}
