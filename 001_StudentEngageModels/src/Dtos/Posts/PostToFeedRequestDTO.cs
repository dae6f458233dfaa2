using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Posts
{
    /// <summary>
    /// A comment to add to a news feed post. Body travels URL-encoded.
    /// </summary>
    public class PostToFeedRequestDTO
    {
        public string Body { get; set; }
        public List<AttachedImage> AttachedImages { get; set; }
        public List<AttachedFile> AttachedFiles { get; set; }
    }
}
