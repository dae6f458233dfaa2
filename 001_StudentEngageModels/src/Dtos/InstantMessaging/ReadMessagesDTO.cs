using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// A read receipt pushed by the messaging hub: the messages of a thread now read by all
    /// recipients.
    /// </summary>
    public class ReadMessagesDTO
    {
        public int MessageThreadId { get; set; }
        public List<int> ReadMessageIds { get; set; } = new List<int>();
    }
}
