/*
 * One post on a page's timeline as shown to a viewer, with like and comment counts, the viewer's
 * like and authorship flags and any attachments.
 */
using System;
using System.Collections.Generic;
using CaldaTia.Core.Pages.PageTimeline;
using System.Web;

namespace CaldaTia.Core.Pages.Dtos
{
    public class UserPagePostDto
    {
        public int PageId { get; set; }
        public string Body { get; set; }

        public string URLDecodedBody
        {
            get
            {
                // Body is stored URL-encoded, and this decodes it on each read instead of keeping
                // a second copy.
                return HttpUtility.UrlDecode(Body);
            }
        }

        public bool MoreBodyText { get; set; }
        public DateTime Created { get; set; }
        public int PostId { get; set; }
        public int LikeCount { get; set; }
        public int CommentCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public IList<PagePostAttachment> Attachments { get; set; }
        public bool IsAuthor { get; set; }
    }
}
