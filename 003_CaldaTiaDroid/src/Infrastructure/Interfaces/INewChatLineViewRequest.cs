namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    /// <summary>
    /// Notifies the chat view after a line is sent and requests attachment selection.
    /// </summary>
    public interface INewChatLineViewRequest
    {
        void NewChatLineHasBeenSent();
        void SelectAttachments();
    }
}
