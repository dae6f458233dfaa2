/*
 * A thread summary that holds one nested ApiMessage, hidden from JSON, and exposes only that
 * message's send time through LatestMessageSentUtc.
 */
using Newtonsoft.Json;
using System;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public class ApiMessageThread : IApiMessageThread
    {
        public ApiMessageThread()
        {
            LatestMessage = new ApiMessage();
        }

        [JsonIgnore]
        public ApiMessage LatestMessage { get; set; }
        public int ID { get; set; }
        public string Participants { get; set; }
        public string ThreadImageURL { get; set; }
        public bool RecipientBlocked { get; set; }
        public int UnreadMessagesCount { get; set; }

        /// <summary>
        /// Stored on the thread itself rather than forwarded, so setting it leaves
        /// LatestMessage.Content unchanged.
        /// </summary>
        public string LatestMessageContent { get; set; }

        public DateTime LatestMessageSentUtc
        {
            get => LatestMessage.SentDateTimeUTC;
            set => LatestMessage.SentDateTimeUTC = value;
        }
    }
}
