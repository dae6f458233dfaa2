/*
 * Input for adding a comment: content, the parent post's ID and attached images.
 */
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IApiCommentUpdate
    {
        string Content { get; set; }
        int ParentPostID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
