/*
 * Message-bus payload holding a group id and its edited information text.
 */
namespace CaldaTia.Core.MessageBusEvents;

public class GroupInformationMessageBusEvent
{
    public int GroupId { get; set; }
    public string EditedInformation { get; set; }
}
