using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// A main-screen page that is one paged list (fragment_main_list): pull to refresh reloads it,
    /// scrolling to the end loads the next page, the empty view shows while the loaded list is
    /// empty, and an action button sits below the list.
    /// </summary>
    public abstract class ListTabFragment<TViewModel, TItemViewModel, TDto> : MainTabFragment<TViewModel>
        where TViewModel : PagedListViewModelBase<TItemViewModel, TDto>
        where TDto : class
    {
        private View _view;

        protected SwipeRefreshLayout SwipeRefreshLayout => _view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh_layout);
        protected RecyclerView List => _view.FindViewById<RecyclerView>(Resource.Id.list);
        protected View EmptyView => _view.FindViewById(Resource.Id.empty_view);
        protected Button ActionButton => _view.FindViewById<Button>(Resource.Id.list_action_button);

        protected ListTabFragment(TViewModel viewModel) : base(viewModel)
        {
        }

        protected override void Refresh() => ViewModel.ExecuteLoadCommand();

        /// <summary>Inflates the page with its rows' adapter and the empty view's icon, and wires the list to the view model.</summary>
        protected View CreateListView(LayoutInflater inflater, ViewGroup container, RecyclerView.Adapter adapter, int emptyIcon)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_main_list, container, false);

            List.SetLayoutManager(new LinearLayoutManager(Context));
            List.SetAdapter(adapter);
            List.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));

            EmptyView.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, emptyIcon);

            SwipeRefreshLayout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();
            this.WhenAnyValue(x => x.ViewModel.IsLoading)
                .Subscribe(loading => SwipeRefreshLayout.Refreshing = loading);
            this.WhenAnyValue(x => x.ViewModel.IsZeroStateViewVisible)
                .Subscribe(empty => EmptyView.Visibility = empty.ToVisibility());

            return _view;
        }
    }
}
