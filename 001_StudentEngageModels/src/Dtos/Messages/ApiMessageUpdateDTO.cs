using StudentEngage.Models.Interfaces;
using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace StudentEngage.Models.Dtos.Messages
{
    /// <summary>
    /// A message to send: to an existing thread (MessageThreadID), or to RecipientIds to start one.
    /// </summary>
    public class ApiMessageUpdateDTO : IApiMessageUpdate
    {
        public int MessageThreadID { get; set; }
        public string Content { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
        public IEnumerable<int> RecipientIds { get; set; }
    }
}
