/*
 * Input for a new comment on a page post: its body text and any attached images.
 */
using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Core.Pages.Dtos
{
    public class NewUserPagePostCommentDto
    {
        public string BodyText { get; set; }
        public IEnumerable<Base64ImageFromFile> Images { get; set; }
    }
}
