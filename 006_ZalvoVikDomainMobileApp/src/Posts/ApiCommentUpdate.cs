/*
 * Input for a comment: text, the parent post's ID, and attached images as name-and-string pairs.
 */
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public class ApiCommentUpdate : IApiCommentUpdate
    {
        public string Content { get; set; }
        public int ParentPostID { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
