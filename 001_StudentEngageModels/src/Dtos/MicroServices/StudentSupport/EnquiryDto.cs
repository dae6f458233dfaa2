using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A category an enquiry can be raised under.
    /// </summary>
    public class EnquiryDto
    {
        public Guid EnquiryCategoryId { get; set; }
        public string Label { get; set; }
    }
}
