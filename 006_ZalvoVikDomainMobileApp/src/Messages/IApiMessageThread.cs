/*
 * Summary row for a message thread: participants as one string, the latest message's content and
 * UTC time, a thread image, a recipient-blocked flag and an unread count.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Messages
{
    public interface IApiMessageThread
    {
        int ID { get; set; }
        string Participants { get; set; }
        string LatestMessageContent { get; set; }
        DateTime LatestMessageSentUtc { get; set; }
        string ThreadImageURL { get; set; }
        bool RecipientBlocked { get; set; }
        int UnreadMessagesCount { get; set; }
    }
}
