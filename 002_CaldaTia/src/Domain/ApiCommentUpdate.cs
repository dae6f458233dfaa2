/*
 * Payload for a comment: its text, the ID of the post it belongs to, and any attached images.
 */
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace CaldaTia.Domain
{
    public class ApiCommentUpdate : IApiCommentUpdate
    {
        public string Content { get; set; }

        public int ParentPostID { get; set; }

        public IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
