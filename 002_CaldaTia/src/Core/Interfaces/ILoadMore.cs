/*
 * Single-method contract for triggering the loading of more items.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface ILoadMore
    {
        void ExecuteLoadMore();
    }
}
