using System;
using ReactiveUI;
using StudentEngage.Models.Dtos.Messages;

namespace CaldaTia.Core.ViewModels.Dto.Messages
{
    /// <summary>
    /// One message thread of the messages tab, newest message first in the list.
    /// </summary>
    public class ApiMessageThreadDtoViewModel : ReactiveObject
    {
        public int Id { get; }

        public DateTime LatestMessageSentUtc { get; }

        /// <summary>Who the thread is with, its latest message, picture and unread count, for the inbox rows.</summary>
        public string Participants { get; }

        public string LatestMessageContent { get; }

        public string ThreadImageUrl { get; }

        public int UnreadMessagesCount { get; }

        public ApiMessageThreadDtoViewModel(ApiMessageThreadDTO t)
        {
            Id = t.ID;
            LatestMessageSentUtc = t.LatestMessageSentUtc;
            Participants = t.Participants;
            LatestMessageContent = t.LatestMessageContent;
            ThreadImageUrl = t.ThreadImageURL;
            UnreadMessagesCount = t.UnreadMessagesCount;
        }
    }
}
