using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A stored enquiry or FAQ attachment. Lists give its Id, name and type; Base64 (the content)
    /// is only filled when the attachment itself is fetched by Id.
    /// </summary>
    public class AttachmentDto
    {
        public Guid Id { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public string Base64 { get; set; }
    }
}
