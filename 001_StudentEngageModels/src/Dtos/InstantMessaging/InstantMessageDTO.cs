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
    }
}
