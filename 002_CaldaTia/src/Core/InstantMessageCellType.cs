/*
 * Names eleven message cell kinds. Unlike ChatCellType it has no sending file member, so SentFile
 * is 7 here but 8 there.
 */
namespace CaldaTia.Core
{
    public enum InstantMessageCellType
    {
        ReceivedFile,
        ReceivedImage,
        ReceivedMessage, 
        ReceivedThumbnail,
        SendingImage,
        SendingMessage, 
        sendingThumbnail,
        SentFile, 
        SentImage,
        SentMessage, 
        SentThumbnail,
    }
}
