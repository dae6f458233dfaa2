using System;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.Chats
{
    /// <summary>
    /// One line of a chat screen (an instant message or a support enquiry message). HasBeenRead is
    /// null until read receipts are known.
    /// </summary>
    public class ChatLineDto
    {
        public int Id { get; set; }
        public string Body { get; set; }
        public MessageStatus Status { get; set; }
        public ChatAttachmentDto Attachment { get; set; }
        public bool? HasBeenRead { get; set; }
        public bool SentByCurrentUser { get; set; }
        public DateTime SentOn { get; set; }
        public UserProfileSummaryDTO SentBy { get; set; }

        /// <summary>
        /// Text for a line without attachment, otherwise the attachment's kind.
        /// </summary>
        public ChatContentType ContentType
        {
            get
            {
                if (Attachment == null)
                {
                    return ChatContentType.Text;
                }
                return Attachment.Type == AttachmentType.File ? ChatContentType.File : ChatContentType.Image;
            }
        }
    }
}
