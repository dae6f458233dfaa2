using System;
using CaldaTia.Network;

namespace CaldaTia.Environment;

/// <summary>
/// Thrown in place of the raw Refit or task exception of a server call; Response says what kind of
/// failure it was. The message is the response's error message, or its code when there is none.
/// </summary>
public class TorrarelApiException : Exception
{
    public TorrarelApiException(ServerResponse response)
        : base(response?.ErrorMessage ?? $"Server call failed: {response?.ResponseCode}", response?.Exception)
    {
        Response = response;
    }

    public ServerResponse Response { get; }
}
