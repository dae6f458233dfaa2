using System;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Shows a progress indicator for as long as this object lives: a pull-to-refresh spinner, or
    /// any other view made visible; Dispose hides it again.
    /// </summary>
    public sealed class ShowProgress : IDisposable
    {
        private readonly SwipeRefreshLayout _swipeRefreshLayout;
        private readonly View _progressView;

        public ShowProgress(SwipeRefreshLayout swipeRefreshLayout)
        {
            _swipeRefreshLayout = swipeRefreshLayout;
            if (_swipeRefreshLayout != null)
                _swipeRefreshLayout.Refreshing = true;
        }

        public ShowProgress(View progressView)
        {
            _progressView = progressView;
            if (_progressView != null)
                _progressView.Visibility = ViewStates.Visible;
        }

        public void Dispose()
        {
            if (_swipeRefreshLayout != null)
                _swipeRefreshLayout.Refreshing = false;
            if (_progressView != null)
                _progressView.Visibility = ViewStates.Gone;
        }
    }
}
