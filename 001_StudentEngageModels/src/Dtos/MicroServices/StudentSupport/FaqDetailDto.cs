using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A frequently asked question with its answer (Content), its attachments, and whether users
    /// may rate it and leave comments.
    /// </summary>
    public class FaqDetailDto
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public bool AllowRating { get; set; }
        public bool AllowComments { get; set; }
        public List<AttachmentDto> FaqAttachments { get; set; }
    }
}
