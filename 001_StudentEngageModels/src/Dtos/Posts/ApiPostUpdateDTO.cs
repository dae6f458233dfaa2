using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace StudentEngage.Models.Dtos.Posts
{
    /// <summary>
    /// A post to make on the timeline of TimelineOwnerID (a profile or a group).
    /// </summary>
    public class ApiPostUpdateDTO : Interfaces.IApiPostUpdate
    {
        public string Content { get; set; }
        public int TimelineOwnerID { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }
    }
}
