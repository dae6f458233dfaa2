using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Listeners
{
    /// <summary>
    /// Asks for more items when a RecyclerView (with a LinearLayoutManager) is scrolled down to
    /// its last item.
    /// </summary>
    public class RecyclerViewLoadMoreScrollListener : RecyclerView.OnScrollListener
    {
        private readonly ILoadMore _loadMore;

        public RecyclerViewLoadMoreScrollListener(ILoadMore loadMore)
        {
            _loadMore = loadMore;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            if (dy <= 0 || recyclerView.GetLayoutManager() is not LinearLayoutManager layoutManager)
                return;

            var itemCount = recyclerView.GetAdapter()?.ItemCount ?? 0;
            if (itemCount > 0 && layoutManager.FindLastVisibleItemPosition() >= itemCount - 1)
                _loadMore?.ExecuteLoadMore();
        }
    }
}
