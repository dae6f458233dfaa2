/*
 * Callbacks for chat sending: a thread-changed signal, which defaults to a line being added, and
 * warnings.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface ISendChatRequest
    {
        void ChatThreadHasChanged(bool isChatLineAdded = true);

        void ShowWarning(string warningTitle, string warningBody);
    }
}
