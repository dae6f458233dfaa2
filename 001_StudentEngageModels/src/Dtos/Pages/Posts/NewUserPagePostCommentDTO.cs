using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A comment to add to a page post, with pictures (Images) and other files (Files).
    /// </summary>
    public class NewUserPagePostCommentDTO
    {
        public string BodyText { get; set; }
        public List<Base64ImageFromFile> Images { get; set; } = new List<Base64ImageFromFile>();
        public List<Base64ImageFromFile> Files { get; set; } = new List<Base64ImageFromFile>();
    }
}
