/*
 * Thread summary: participants as one string, latest message and its time, image, blocked flag and
 * unread count.
 */
using System;

namespace StudentEngage.Models.Interfaces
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
