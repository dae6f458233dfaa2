/*
 * Comments on a post as shown to a viewer. The collection wraps a list of comment entries with a
 * more-results flag and the requested count. Each comment carries its text, author profile, like
 * state and attachments.
 */
using System;
using System.Collections.Generic;
using CaldaTia.Core.Services.Users;
using System.Web;
using CaldaTia.Core.Pages.PageTimeline;

namespace CaldaTia.Core.Pages.Dtos
{
    public class UserPagePostCommentCollectionDto
    {
        public bool HasMoreResults { get; set; }
        public int Take { get; set; }
        public List<UserPagePostCommentDto> UserPagePostCommentDtos { get; set; }
    }

    public class UserPagePostCommentDto
    {
        public int CommentId { get; set; }
        public int PostId { get; set; }
        public string Body { get; set; }

        public string URLDecodedBody
        {
            get
            {
                // Body holds URL-encoded text and is decoded on every read, so a '+' stored in
                // Body comes back as a space.
                return HttpUtility.UrlDecode(Body);
            }
        }

        public virtual DateTime Created { get; set; }
        public UserProfileSummary Profile { get; set; }
        public bool IsMyComment { get; set; }
        public int LikeCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public IList<PagePostCommentAttachment> Attachments { get; set; }
    }
}
