/*
 * Categories that tell apart the entries of a request list.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum RequestViewTypes
    {
        Header, Invites, Pending, Blocked
    }
}
