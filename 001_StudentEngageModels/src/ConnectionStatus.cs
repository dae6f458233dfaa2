using System;

namespace StudentEngage.Models
{
    /// <summary>
    /// Flags, so statuses can be combined, for example Requested | Pending gives 5.
    /// </summary>
    [Flags]
    public enum ConnectionStatus
    {
        Requested = 1,
        Approved = 2,
        Pending = 4,
        Rejected = 8,
        Suggested = 16,
        Blocked = 32,
        NotConnected = 64
    }
}
