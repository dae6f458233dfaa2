using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Listeners
{
    /// <summary>
    /// For a ListView inside a pull-to-refresh layout: pulling refreshes only while the list is at
    /// its top, and reaching the last row asks for more.
    /// </summary>
    public class SwipeRefreshListViewScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
    {
        private readonly SwipeRefreshLayout _swipeRefreshLayout;
        private readonly ILoadMore _loadMore;

        public SwipeRefreshListViewScrollListener(SwipeRefreshLayout swipeRefreshLayout, ILoadMore loadMore)
        {
            _swipeRefreshLayout = swipeRefreshLayout;
            _loadMore = loadMore;
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            if (_swipeRefreshLayout != null)
                _swipeRefreshLayout.Enabled = firstVisibleItem == 0;

            if (totalItemCount > 0 && firstVisibleItem + visibleItemCount >= totalItemCount)
                _loadMore?.ExecuteLoadMore();
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
        }
    }
}
