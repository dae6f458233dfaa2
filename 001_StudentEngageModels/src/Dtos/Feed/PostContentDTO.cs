using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Feed
{
    /// <summary>
    /// The body and attachments of a post. Body travels URL-encoded.
    /// </summary>
    public class PostContentDTO
    {
        public string Body { get; set; }

        /// <summary>
        /// Body decoded on each read ('+' becomes a space); a null Body gives null.
        /// </summary>
        public string URLDecodedBody => System.Web.HttpUtility.UrlDecode(Body);

        public List<AttachedImage> AttachedImages { get; set; }
        public List<AttachedFile> AttachedFiles { get; set; }
    }
}
