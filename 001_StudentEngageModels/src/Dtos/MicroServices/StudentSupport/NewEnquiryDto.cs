using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// An enquiry to raise under a category, with its text and any files.
    /// </summary>
    public class NewEnquiryDto
    {
        public Guid EnquiryCategoryId { get; set; }
        public DateTime EnquiryDate { get; set; }
        public string EnquiryDescription { get; set; }
        public AttachmentSummaryDto[] Attachments { get; set; }
    }
}
