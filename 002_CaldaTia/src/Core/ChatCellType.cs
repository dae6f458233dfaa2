/*
 * Names twelve chat cell kinds: received, sending and sent variants of file, image, text and
 * thumbnail.
 */
namespace CaldaTia.Core
{
    public enum ChatCellType
    {
        ReceivedFile,
        ReceivedImage,
        ReceivedText,
        ReceivedThumbnail,
        SendingImage,
        SendingText,
        sendingThumbnail,
        SendingFile,
        SentFile,
        SentImage,
        SentText,
        SentThumbnail,
    }
}
