/*
 * Outcome kinds for a server response; Ok is first and so the default value.
 */
namespace CaldaTia.Network;

public enum ResponseStatusCode
{
    Ok,
    HttpStatusError,
    AuthenticationError,
    TaskCancelled,
    Exception,
    NoNetwork,
    ErrorMessage,
    Forbidden,
}
