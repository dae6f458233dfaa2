/*
 * Carries ThreadId and receives either the new title or a failure notice.
 */
namespace CaldaTia.Shared.Messages;

public interface IMessageThreadTitleChangeRequest
{
    void TitleHasBeenChanged(string newTitle);
    int ThreadId { get; }
    void TitleCouldNotBeChanged();
}
