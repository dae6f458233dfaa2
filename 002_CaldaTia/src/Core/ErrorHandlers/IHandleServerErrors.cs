/*
 * The file-scoped namespace lacks the CaldaTia prefix, so callers import Core.ErrorHandlers.
 */
namespace Core.ErrorHandlers;

public interface IHandleServerErrors
{
    void OnError(CaldaTia.Network.ServerResponse response);
}
