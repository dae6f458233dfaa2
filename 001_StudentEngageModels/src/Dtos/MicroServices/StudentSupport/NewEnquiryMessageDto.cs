using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A message to add to an enquiry's conversation: text, files, or both.
    /// </summary>
    public class NewEnquiryMessageDto
    {
        public DateTime TimeSent { get; set; }
        public string Message { get; set; }
        public AttachmentSummaryDto[] Attachments { get; set; }
    }
}
