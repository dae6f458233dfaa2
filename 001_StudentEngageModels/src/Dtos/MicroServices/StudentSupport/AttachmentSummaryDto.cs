namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// A file to upload with a new enquiry or enquiry message: File is its Base64 content.
    /// </summary>
    public class AttachmentSummaryDto
    {
        public string File { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
    }
}
