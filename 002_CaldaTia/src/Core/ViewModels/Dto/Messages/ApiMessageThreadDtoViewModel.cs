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

        public ApiMessageThreadDtoViewModel(ApiMessageThreadDTO t)
        {
            Id = t.ID;
            LatestMessageSentUtc = t.LatestMessageSentUtc;
        }
    }
}
