/*
 * General message-bus payload with an id, an event type and a description.
 */
namespace CaldaTia.Core.MessageBusEvents
{
    public class MessageBusEvent
    {
        public int Id { get; set; }
        public MessageBusEventType Type { get; set; }
        public string Description { get; set; }
    }
}
