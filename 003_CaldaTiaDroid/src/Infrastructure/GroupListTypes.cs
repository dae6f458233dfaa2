/*
 * Categories that tell apart the entries of a group list.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum GroupListTypes
    {
        Header, Invite, Current, Suggested
    }
}
