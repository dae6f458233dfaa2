/*
 * Input for creating a post: text, target timeline owner, and attached images and files.
 */
using ZalvoVik.Domain.MobileApp.Posts;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiPostUpdate
    {
        string Content { get; set; }
        int TimelineOwnerID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
    }
}
