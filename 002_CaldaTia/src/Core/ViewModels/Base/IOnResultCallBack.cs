/*
 * Receives a result as an INavigationParameter through SetResult.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.ViewModels.Base;

public interface IOnResultCallBack
{
    void SetResult(INavigationParameter navigationParameter);
}
