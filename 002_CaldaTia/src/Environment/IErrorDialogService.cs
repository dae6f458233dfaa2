/*
 * Shows an error for a ServerResponse and returns a boolean asynchronously.
 */
using System.Threading.Tasks;
using CaldaTia.Network;

namespace CaldaTia.Environment;

public interface IErrorDialogService
{
    Task<bool> ShowError(ServerResponse response);
}
