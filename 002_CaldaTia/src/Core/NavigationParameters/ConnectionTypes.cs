/*
 * Connection states with fixed integer values 0 to 3, so each name keeps its number even if
 * members are reordered.
 */
namespace CaldaTia.Core.NavigationParameters
{
    public enum ConnectionTypes
    {
        Blocked = 0,
        Approved = 1,
        Pending = 2,
        AttendingEvent = 3,
    }
}
