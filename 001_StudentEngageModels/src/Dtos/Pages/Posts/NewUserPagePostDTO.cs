using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A post to make on a page, with any pictures.
    /// </summary>
    public class NewUserPagePostDTO
    {
        public string Body { get; set; }
        public List<Base64ImageFromFile> Images { get; set; } = new List<Base64ImageFromFile>();
    }
}
