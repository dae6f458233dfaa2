namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    /// <summary>
    /// Notifies the view after a message is sent and requests image selection.
    /// </summary>
    public interface INewMessageViewRequest
    {
        void NewMessageHasBeenSent();
        void SelectImages();
    }
}
