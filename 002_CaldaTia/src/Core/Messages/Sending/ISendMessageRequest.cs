/*
 * Callbacks for message sending: a thread-changed signal, which defaults to a message being added,
 * and warnings.
 */
namespace CaldaTia.Core.Messages.Sending
{
    public interface ISendMessageRequest
    {
        void MessageThreadHasChanged(bool isMessageAdded = true);

        void ShowWarning(string warningTitle, string warningBody);
    }
}
