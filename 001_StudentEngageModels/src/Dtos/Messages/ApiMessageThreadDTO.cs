using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Messages
{
    /// <summary>
    /// A message thread as listed: who takes part, and its latest message. The latest message
    /// preview arrives URL-encoded. LatestMessageContentToLocalize carries a preview the app words
    /// in its own language (such as "sent a photo") instead of LatestMessageContent.
    /// </summary>
    public class ApiMessageThreadDTO : IApiMessageThread
    {
        public int ID { get; set; }
        public string Participants { get; set; }
        public string LatestMessageContent { get; set; }
        public string LatestMessageContentToLocalize { get; set; }
        public DateTime LatestMessageSentUtc { get; set; }
        public string ThreadImageURL { get; set; }
        public bool RecipientBlocked { get; set; }
        public int UnreadMessagesCount { get; set; }
    }
}
