using System;
using System.Collections.Generic;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A comment on a page post, with its author. Body travels URL-encoded.
    /// </summary>
    public class UserPagePostCommentDTO
    {
        public int CommentId { get; set; }
        public int PostId { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Body decoded on each read; a null Body gives null.
        /// </summary>
        public string URLDecodedBody => System.Web.HttpUtility.UrlDecode(Body);
        public DateTime Created { get; set; }
        public UserProfileSummaryDTO Profile { get; set; }
        public bool IsMyComment { get; set; }
        public int LikeCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public List<PagePostCommentAttachmentDTO> Attachments { get; set; } = new List<PagePostCommentAttachmentDTO>();
    }
}
