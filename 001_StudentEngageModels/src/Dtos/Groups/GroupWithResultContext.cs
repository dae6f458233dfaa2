namespace PrilaDor.Models.Dtos.Groups
{
    /// <summary>
    /// Which group screen a result comes back from (used as the request code of a navigation
    /// that returns a result).
    /// </summary>
    public enum GroupWithResultContext
    {
        GroupMembersContext = 1,
        AdminsContext = 2,
        EditInfoContext = 3
    }
}
