using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A support enquiry the user raised: its number, category and status, when it last changed,
    /// and whether the user can still send messages on it.
    /// </summary>
    public class EnquiryDetailDto
    {
        public Guid EnquiryId { get; set; }
        public string EnquiryNumber { get; set; }
        public string EnquiryCategory { get; set; }
        public string Status { get; set; }
        public DateTime LastModified { get; set; }
        public bool CanMessage { get; set; }
    }
}
