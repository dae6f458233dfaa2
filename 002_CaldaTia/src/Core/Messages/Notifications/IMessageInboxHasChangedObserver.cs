/*
 * Observer that is notified, with no arguments, when the message inbox changes.
 */
namespace CaldaTia.Core.Messages.Notifications
{
    public interface IMessageInboxHasChangedObserver
    {
        void MessageInboxHasChanged();
    }
}
