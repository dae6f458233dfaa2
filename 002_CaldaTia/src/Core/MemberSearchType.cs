/*
 * Names six member search modes; People is 0 and the default.
 */
namespace CaldaTia.Core
{
    public enum MemberSearchType
    {
        People,
        Groups,
        GroupMembersToAdd,
        GroupMembersToRemove,
        GroupAdminsToAdd,
        GroupAdminsToRemove
    }
}
