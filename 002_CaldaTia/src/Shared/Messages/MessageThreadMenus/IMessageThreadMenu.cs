/*
 * Menu hooks for a message thread: opening participants, editing the title, and a group-thread
 * flag.
 */
namespace CaldaTia.Shared.Messages.MessageThreadMenus;

public interface IMessageThreadMenu
{
    void GoToParticipantsList();
    void GoToEditTitle();
    bool IsGroupThread { get; }
}
