using System;

namespace CaldaTia.Network;

/// <summary>
/// What came back from a failed (or successful) server call: its kind, the message to show and the
/// exception behind it. ResponseCode defaults to Ok.
/// </summary>
public class ServerResponse
{
    public ResponseStatusCode ResponseCode { get; set; }

    public string ErrorMessage { get; set; }

    /// <summary>
    /// The Refit ApiException or other exception the call failed with; null for NoNetwork and
    /// TaskCancelled.
    /// </summary>
    public Exception Exception { get; set; }
}

/// <summary>
/// The response of a call that would have produced a T.
/// </summary>
public class ServerResponse<T> : ServerResponse
{
}
