using System;
using System.Reactive.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// A screen showing the pages of a paged list view model: `list` (a ListView here; screens
    /// with a RecyclerView look theirs up themselves), `swipe_refresh_layout` and `empty_view`.
    /// The first page is loaded when the screen first comes up (after the screen has set up its
    /// view model); pull to refresh reloads the list, scrolling to its end loads the next page,
    /// and the empty view shows while the loaded list is empty.
    /// </summary>
    public abstract class PagedListAppCompatActivityBase<TViewModel, TItemViewModel, TDto> : AppCompatActivityBase<TViewModel>, ILoadMore
        where TViewModel : PagedListViewModelBase<TItemViewModel, TDto>
        where TDto : class
    {
        public ListView ListView => FindViewById(Resource.Id.list) as ListView;

        public SwipeRefreshLayout SwipeRefreshLayout => FindViewById(Resource.Id.swipe_refresh_layout) as SwipeRefreshLayout;

        public View EmptyView => FindViewById(Resource.Id.empty_view);

        private bool _firstPageRequested;

        /// <summary>Sets the layout of a paged list and wires refresh, paging and the empty view.</summary>
        protected void OnCreatePagedList(Bundle savedInstanceState, int layoutResId)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(layoutResId);
            SetUpPagedList();
        }

        /// <summary>As OnCreatePagedList, for a screen whose toolbar shows the back button.</summary>
        protected void OnCreateWithActionBar(Bundle savedInstanceState, int layoutResId)
        {
            OnCreatePagedList(savedInstanceState, layoutResId);
            SetBackButtonToToolbarLeft();
        }

        /// <summary>
        /// A list screen on the BenefitsActivity layout (toolbar with back, list, empty view) for a
        /// view model set beforehand: the spinner follows IsLoading, the search icon shows where the
        /// view model says, the adapter makes the rows and a tap hands the row's position on.
        /// </summary>
        protected void OnCreateList(Bundle savedInstanceState, BaseAdapter adapter, Action<int> rowTapped)
        {
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.BenefitsActivity);
            this.WhenAnyValue(x => x.ViewModel.IsLoading)
                .Subscribe(ShowSwipeToRefreshProgress);
            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.empty_hub_information);
            if (ViewModel.IsSearchIconVisible)
                AddSearchIconToToolbarWithAction();
            ListView.Adapter = adapter;
            ListView.ItemClick += (sender, args) => rowTapped(args.Position);
        }

        private void SetUpPagedList()
        {
            var swipeRefreshLayout = SwipeRefreshLayout;
            if (swipeRefreshLayout != null)
                swipeRefreshLayout.Refresh += (s, e) => ViewModel?.ExecuteRefreshCommand(true);

            var listView = ListView;
            if (listView != null)
            {
                // The next page is asked for when the last row comes into view.
                listView.Scroll += (s, e) =>
                {
                    if (e.TotalItemCount > 0 && e.FirstVisibleItem + e.VisibleItemCount >= e.TotalItemCount)
                        ExecuteLoadMore();
                };
            }

            this.WhenAnyValue(x => x.ViewModel.IsEmpty, x => x.ViewModel.IsDataLoaded, (empty, loaded) => empty && loaded)
                .Subscribe(showEmpty =>
                {
                    var emptyView = EmptyView;
                    if (emptyView != null)
                        emptyView.Visibility = showEmpty ? ViewStates.Visible : ViewStates.Gone;
                });
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (!_firstPageRequested && ViewModel != null)
            {
                _firstPageRequested = true;
                ViewModel.ExecuteLoadCommand();
            }
        }

        /// <summary>Shows or hides the pull-to-refresh spinner.</summary>
        protected void ShowSwipeToRefreshProgress(bool show)
        {
            var swipeRefreshLayout = SwipeRefreshLayout;
            if (swipeRefreshLayout != null)
                swipeRefreshLayout.Refreshing = show;
        }

        /// <summary>The navigation parameter the screen was opened with.</summary>
        protected T GetNavigationParameter<T>() where T : INavigationParameter, new()
        {
            return new NavigationParameterStore(Intent).Get<T>();
        }

        public void ExecuteLoadMore()
        {
            ViewModel?.ExecuteLoadMore();
        }
    }
}
