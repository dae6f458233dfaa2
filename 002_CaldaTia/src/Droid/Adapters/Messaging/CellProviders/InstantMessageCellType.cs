/*
 * Names eleven chat cell kinds, pairing a direction (received, sending or sent) with content
 * (file, image, message or thumbnail), with fixed values 0 to 10.
 */
namespace CaldaTia.Droid.Adapters.Messaging.CellProviders
{
    public enum InstantMessageCellType
    {
        ReceivedFile = 0,
        ReceivedImage = 1,
        ReceivedMessage = 2,
        ReceivedThumbnail = 3,
        SendingImage = 4,
        SendingMessage = 5,
        sendingThumbnail = 6,
        SentFile = 7,
        SentImage = 8,
        SentMessage = 9,
        SentThumbnail = 10
    }
}
