/*
 * Input for creating a post: content, the timeline owner's ID and attached images.
 */
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IApiPostUpdate
    {
        string Content { get; set; }
        int TimelineOwnerID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
