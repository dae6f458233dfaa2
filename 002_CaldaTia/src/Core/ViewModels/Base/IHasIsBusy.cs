/*
 * Exposes a read-write IsBusy flag that callers can both check and set.
 */
namespace CaldaTia.Core.ViewModels.Base;

public interface IHasIsBusy
{
    bool IsBusy { get; set; }
}
