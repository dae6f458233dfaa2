/*
 * Names five event kinds; JoinedGroup is 0 and the default value.
 */
namespace CaldaTia.Core
{
    public enum MessageBusEventType
    {
        JoinedGroup,
        RemovedGroup,
        LikedPage,
        ConnectedUser,
        ConnectionCount
    }
}
