using System;

namespace StudentEngage.Models
{
    /// <summary>
    /// Flags, for example Member | Admin gives 10.
    /// </summary>
    [Flags]
    public enum GroupMembershipStatus
    {
        /// <summary>
        /// No flag set: not a member, not invited, no request.
        /// </summary>
        NotRequested = 0,
        Invited = 1,
        Member = 2,
        Suggested = 4,
        Admin = 8
    }
}
