/*
 * Exposes a single Cancel method with no arguments or result.
 */
namespace CaldaTia.Core.ViewModels.Base;

public interface ISupportCancellation
{
    void Cancel();
}
