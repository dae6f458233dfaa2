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
        NotConnected = 64,
        /// <summary>
        /// How the profile screen names the states: Connected is Approved, PendingRequest is a
        /// request the user sent (Requested), ReceivingRequest one waiting for the user (Pending).
        /// </summary>
        Connected = Approved,
        PendingRequest = Requested,
        ReceivingRequest = Pending,
        /// <summary>
        /// The user removed the connection.
        /// </summary>
        Disconnected = 128,
        /// <summary>
        /// The connection or request no longer exists.
        /// </summary>
        Deleted = 256
    }
}
