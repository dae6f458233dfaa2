/*
 * Input for a new page post: the body text plus any images to attach.
 */
using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Core.Pages.Dtos
{
    public class NewUserPagePostDto
    {
        public string Body { get; set; }
        public IEnumerable<Base64ImageFromFile> Images { get; set; }
    }
}
