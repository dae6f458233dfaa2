using System;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// One instant message of a thread. HasBeenRead is null until read receipts are known.
    /// </summary>
    public class InstantMessageDTO
    {
        public int Id { get; set; }
        public int MessageThreadId { get; set; }
        public string Body { get; set; }
        public MessageStatus Status { get; set; }
        public bool? HasBeenRead { get; set; }
        public DateTime SentOn { get; set; }
        public UserProfileSummaryDTO SentBy { get; set; }
        public InstantMessageAttachmentDTO Attachment { get; set; }

        /// <summary>
        /// Follows the attachment: none is a text message, an image attachment an image message,
        /// any other attachment a file message.
        /// </summary>
        public InstantMessageType MessageType =>
            Attachment == null ? InstantMessageType.TextMessage
            : Attachment.Type == AttachmentType.Image ? InstantMessageType.ImageMessage
            : InstantMessageType.FileMessage;
    }
}
