/*
 * Input for creating or editing a comment: text, parent post, and attached images and files.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiCommentUpdate
    {
        string Content { get; set; }
        int ParentPostID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
    }
}
