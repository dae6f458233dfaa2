/*
 * Builds one tab page of the groups pager around a shared ListView layout. It implements ILoadMore
 * and passes itself to the list's scroll listener. The constructor sets the adapter's list type,
 * inflates the page, wires the empty-state view and the scroll listener, and subscribes to adapter
 * data updates. Only the tab created with index 2 pages further; it calls back into
 * GroupsActivity.GetMoreSuggestions and tracks the last requested page and whether a request added
 * nothing.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Interfaces;
using CaldaTia.Droid.Adapters.Groups;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Groups
{
    public class GroupsListTab : ILoadMore
    {
        public View View { get; }
        private readonly GroupsActivity _groupActivity;
        private readonly GroupsListAdapter _adapter;
        private readonly SwipeRefreshLayout _srl;
        private readonly ListView _list;
        private readonly LinearLayout _emptyView;
        private readonly int _selectedTab;
        /// <summary>
        /// Set when a page request added no items, and it blocks further paging until
        /// ResetMoreLoading clears it. _pageNumber keeps the last requested page and is not reset
        /// there.
        /// </summary>
        private bool _isDone;
        private int _pageNumber;

        public GroupsListTab(GroupsActivity groupActivity, ViewGroup parent, LayoutInflater inflater, GroupsListAdapter adapter, GroupListTypes groupType,
            SwipeRefreshLayout srl, int tabIndex)
        {
            _groupActivity = groupActivity;
            _adapter = adapter;
            _srl = srl;
            _adapter.GroupListItemType = groupType;
            _adapter.NotifyDataSetChanged();
            _selectedTab = tabIndex;

            // With a null inflater, no view, list or empty view is created, and no data-update
            // handler is attached.
            if (inflater != null)
            {
                View = inflater.Inflate(Resource.Layout.control_listview, parent, false);

                _emptyView = View.FindViewById<LinearLayout>(Resource.Id.empty_list);
                _emptyView.CustomizeEmptyView(
                    AppResources.NoGroupsFound,
                    null, Resource.Drawable.nogroup
                );
                _list = View.FindViewById<ListView>(Resource.Id.ListView);
                if (_list != null)
                {
                    _list.Adapter = _adapter;
                      _list.SetOnScrollListener(new SwipeRefreshListViewScrollListener(_srl, this));
                }

                // Removing the handler first avoids a duplicate handler if a tab is rebuilt over
                // the same adapter.
                _adapter.DataUpdated -= _adapter_DataUpdated;
                _adapter.DataUpdated += _adapter_DataUpdated;
            }
        }

        public void ResetMoreLoading()
        {
            _isDone = false;
        }

        private void _adapter_DataUpdated(object sender, EventArgs e)
        {
            // The empty view is attached once the list first has no items. From then on, the
            // ListView shows it whenever the list is empty.
            if (_list.Adapter.Count == 0)
                _list.EmptyView = _emptyView;
        }

        public async void ExecuteLoadMore()
        {
            var pq = new PagedQuery(0, 20);
            var beforeCount = _adapter.Count;
            
            // Only the tab built with index 2, the suggested tab, loads more pages.
            if (_selectedTab == 2)
            {
                // The page number follows from the item count: 20 items and 35 items both request
                // page 1. Fewer than 20 items give page 0, which equals the initial _pageNumber,
                // so nothing is loaded.
                pq.PageNumber = _adapter.Count / pq.PageSize;
                if (_isDone || pq.PageNumber == _pageNumber)
                {
                    return;
                }

                _pageNumber = pq.PageNumber;
                await _groupActivity.GetMoreSuggestions(pq);

                // No growth in the count marks the tab done. This also happens when
                // GetMoreSuggestions returned early because a refresh was running.
                _isDone = _adapter.Count == beforeCount;
            }
        }
    }
}
