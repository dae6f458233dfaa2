/*
 * Drives a paged group list with no view model involved in paging. Items live in an
 * ObservableCollection shown by TabListAdapter, and the activity itself is the scroll listener's
 * load-more target. Each load asks the subclass's Fetch for the page after the items already shown
 * and converts each entry with ToItem. Subclasses call OnCreateList from their OnCreate; it sets
 * the view model and GroupId before base.OnCreate, then loads the first page, and Reload clears
 * the list and starts again.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CaldaTia.Core.Common;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// A screen of one group's list that loads page after page (ProgressivelyLoaded) while it
    /// scrolls (activity_basic_list): the members, the files or the images of the group the
    /// GroupSettingsNavigationParameter names. Pull to refresh starts again from the first page.
    /// </summary>
    public abstract class GroupListActivityBase<TViewModel, TDto, TItem> : AppCompatActivityBase<TViewModel>, ILoadMore
        where TViewModel : ViewModelBase
        where TDto : class
        where TItem : class
    {
        /// <summary>
        /// Cleared when a page reports nothing more to fetch or a fetch returns null; only Reload
        /// sets it back.
        /// </summary>
        private bool _canFetchMore = true;
        /// <summary>
        /// Guards ExecuteLoadMore, so scroll events during a fetch do not start a second one.
        /// </summary>
        private bool _loading;

        protected readonly ObservableCollection<TItem> Items = new ObservableCollection<TItem>();

        protected int GroupId { get; private set; }

        public RecyclerView list { get; set; }
        public SwipeRefreshLayout swipe_refresh_layout { get; set; }
        public View empty_view { get; set; }

        /// <summary>The page after the skip items already shown.</summary>
        protected abstract Task<ProgressivelyLoaded<TDto>> Fetch(int skip);

        protected abstract TItem ToItem(TDto dto);

        protected void OnCreateList(Bundle savedInstanceState, TViewModel viewModel, int rowLayoutId, Func<View, RecyclerView.ViewHolder> createHolder, int emptyIcon,
            Action<RecyclerView.ViewHolder, TItem, int> bind = null)
        {
            ViewModel = viewModel;
            // A missing GroupId becomes 0.
            GroupId = new NavigationParameterStore(Intent).Get<GroupSettingsNavigationParameter>().GroupId ?? 0;
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_basic_list);

            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(new TabListAdapter<TItem>(Items, rowLayoutId, createHolder, bind));
            list.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(this));
            empty_view.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, emptyIcon);
            // Hidden until the first load finishes, so the empty state does not flash while
            // loading.
            empty_view.Visibility = ViewStates.Gone;
            swipe_refresh_layout.Refresh += (s, e) => Reload();
            Reload();
        }

        protected void Reload()
        {
            Items.Clear();
            _canFetchMore = true;
            ExecuteLoadMore();
        }

        public async void ExecuteLoadMore()
        {
            if (_loading || !_canFetchMore)
                return;

            _loading = swipe_refresh_layout.Refreshing = true;
            try
            {
                // Skip is the number of items already held; with 40 items in the list, the next
                // call is Fetch(40).
                var page = await Fetch(Items.Count);
                _canFetchMore = page?.CanFetchMore ?? false;
                foreach (var dto in page?.Items ?? new())
                    Items.Add(ToItem(dto));
                // The empty view shows only when the list is still empty after this load.
                empty_view.Visibility = (Items.Count == 0).ToVisibility();
            }
            finally
            {
                // Reset in finally, so a failed fetch still clears the flag and the spinner, and
                // later scrolls can try again.
                _loading = swipe_refresh_layout.Refreshing = false;
            }
        }
    }
}
