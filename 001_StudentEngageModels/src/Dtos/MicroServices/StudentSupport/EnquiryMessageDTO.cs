using System;

namespace StudentEngage.Models.Dtos.MicroServices.StudentSupport
{
    /// <summary>
    /// One message of an enquiry's conversation. An image comes inline as ImageData (Base64); a
    /// file is named in File and fetched by the message id.
    /// </summary>
    public class EnquiryMessageDTO
    {
        public Guid MessageId { get; set; }
        public string Body { get; set; }
        public DateTime TimeSent { get; set; }
        public bool SentByCurrentUser { get; set; }
        public string ImageData { get; set; }
        public AttachmentDto File { get; set; }
    }
}
