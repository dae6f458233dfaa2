/*
 * Shows groups in a tabbed pager with three possible tabs: current groups, pending invitations
 * and, for roles allowed to search open groups, suggested groups. One fetched list is pushed into
 * three adapters, and each tab sets its own adapter to a list type. A refresh runs on resume, on
 * swipe and on search; it resets each tab's load-more state and reloads the first page of 20. Only
 * the suggested tab appends further pages, through GetMoreSuggestions. On page selection,
 * pull-to-refresh is enabled only when the selected tab's list is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager.Widget;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Adapters.Groups;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Infrastructure.Utilities.ViewPagerHelpers;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Profile;

namespace CaldaTia.Droid.Activities.Groups
{
    [Activity(Label = @"Groups", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public partial class GroupsActivity : SearchActivityBase<GroupsViewModel>
    {
        private static TorrarelApi Api => AppEnvironment.Current.TorrarelApi;
        /// <summary>
        /// Shared by all three adapters. It is replaced on refresh and extended by suggestion
        /// paging.
        /// </summary>
        public List<ApiGroupDTO> Groups { get; set; } = new();
        public ImageButton FloatingButton { get; set; }
        protected MySwipeRefreshLayout SwipeRefreshLayout { get; set; }
        private GroupsListAdapter _adapterYourGroups;
        private GroupsListAdapter _adapterPending;
        private GroupsListAdapter _adapterSuggested;
        /// <summary>
        /// Created lazily when the pager builds each page, so they can be null until then. The
        /// suggested tab stays null when the user's role hides it.
        /// </summary>
        private GroupsListTab _yourGroupsTab;
        private GroupsListTab _pendingTab;
        private GroupsListTab _suggestedTab;
        public ViewPager Pager { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            OnCreate(bundle, Resource.Layout.activity_groups);
            
            ViewModel = new GroupsViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            // The adapters must exist before SetupViewPager, because its page factories capture
            // them.
            _adapterYourGroups = new GroupsListAdapter(this);
            _adapterPending = new GroupsListAdapter(this);
            _adapterSuggested = new GroupsListAdapter(this);

            SetupViewPager(Pager);
            var groupsTabs = FindViewById<AccessibleTabLayout>(Resource.Id.groupsTabs)!;
            groupsTabs.SetupWithViewPager(Pager);

            FloatingButton.SetButtonState(FloatingActionButtonState.Add);
            // SrcIn keeps the background's shape but takes its color entirely from the filter.
            FloatingButton.Background.SetColorFilter(new PorterDuffColorFilter(ColorSettings.TorrarelColor3.ToColor(), PorterDuff.Mode.SrcIn));
            SearchEditText.Hint = AppResources.Search_Groups;
            SetBindings();

            // Pulling to refresh reloads the first page, the same as OnResume.
            SwipeRefreshLayout.SetWithAction(async () => { await Refresh(); });            
            Pager.AddOnPageChangeListener(new ViewPagerSwipeHelper(Pager, SwipeRefreshLayout));
        }

        private void SetBindings()
        {
            // The view model's selected tab index moves the pager, with smooth scrolling.
            this.WhenAnyValue(v => v.ViewModel.SelectedGroupTab)
                .Subscribe(selectedTab =>
                {
                    Pager.SetCurrentItem(selectedTab, true);
                });

            // Visibility is decided once here from the user's role and is not checked again later.
            FloatingButton.SetVisibility(UserRoleHelper.IsCreateGroupsVisible);

            this.BindCommand(ViewModel, m => m.NavigateToCreateGroupCommand, v => v.FloatingButton);
        }

        private void SetupViewPager(ViewPager viewPager)
        {
            // A limit of 3 keeps every tab page alive, so each list view and its load-more state
            // survive tab switches.
            viewPager.OffscreenPageLimit = 3;
            var adapter = new GenericFragmentPagerAdapter(SupportFragmentManager);
            
            adapter.AddFragmentView((i, v, b) =>
            {
                _yourGroupsTab = new GroupsListTab(this, v, i, _adapterYourGroups, GroupListTypes.Current,
                    SwipeRefreshLayout, 0);
                return _yourGroupsTab.View;
            }, AppResources.MyGroups);
            
            adapter.AddFragmentView((i , v, b) =>
            {
                _pendingTab = new GroupsListTab(this, v, i, _adapterPending, GroupListTypes.Invite, SwipeRefreshLayout, 1);
                return _pendingTab.View;
            }, AppResources.connections_pending_title);

            // The suggested tab exists only for roles that can search open groups. Without it the
            // pager has two pages and position 2 never occurs.
            if (UserRoleHelper.IsSearchOpenGroupsVisible)
            {
                adapter.AddFragmentView((i, v, b) =>
                {
                    _suggestedTab = new GroupsListTab(this, v, i, _adapterSuggested, GroupListTypes.Suggested,
                        SwipeRefreshLayout, 2);
                    return _suggestedTab.View;
                }, AppResources.Suggested);
            }
            // Removing the handler first keeps a single subscription if this setup runs again.
            viewPager.PageSelected -= OnPageSelected;
            viewPager.PageSelected += OnPageSelected;
            viewPager.Adapter = adapter;
        }

        protected override async void OnResume()
        {
            base.OnResume();
            await Refresh();
        }

        public async Task Refresh()
        {
            // The refresh indicator covers the whole reload and is removed on dispose.
            using (new ShowProgress(SwipeRefreshLayout))
            {
                // Clearing the done flags lets the suggested tab page again after a reload.
                _yourGroupsTab?.ResetMoreLoading();
                _pendingTab?.ResetMoreLoading();
                _suggestedTab?.ResetMoreLoading();
                
                // Requests page 0 with a page size of 20. The suggested tab computes its later
                // page numbers from its adapter count in multiples of this size.
                UpdateDataAndNotifyAdapters(await GetItems(new PagedQuery(0, 20)));
            }
        }

        /// <summary>
        /// A null result keeps the previous list, but all three adapters are still updated with it.
        /// </summary>
        public void UpdateDataAndNotifyAdapters(List<ApiGroupDTO> groups)
        {
            if (groups != null)
            {
                Groups = groups;
            }
            _adapterYourGroups.UpdateData(Groups);
            _adapterSuggested.UpdateData(Groups);
            _adapterPending.UpdateData(Groups);
        }

        public async Task GetMoreSuggestions(PagedQuery pg)
        {
            // Skips paging while a refresh is running, so a reload and an append never overlap. In
            // that case the caller sees no new items.
            if (SwipeRefreshLayout.Refreshing) return;

            using (new ShowProgress(SwipeRefreshLayout))
            {
                // Filters by the current search text and by suggested membership status.
                var result = await Api.GetGroups(pg, SearchEditText.Text, GroupMembershipStatus.Suggested);

                // A null or empty result changes nothing. Otherwise the results are appended to
                // the shared list, and only the suggested adapter is notified.
                if (result is {Count: > 0})
                {
                    Groups.AddRange(result);
                    _adapterSuggested.NotifyDataSetChanged();
                }
            }
        }

        public void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            var isEmpty = false;
            // Positions follow the order the pages were added. A null event matches no case and
            // leaves pull-to-refresh disabled.
            switch (e?.Position)
            {
                case 0:
                    isEmpty = _adapterYourGroups.IsEmpty;
                    break;
                case 1:
                    isEmpty = _adapterPending.IsEmpty;
                    break;
                case 2:
                    isEmpty = _adapterSuggested.IsEmpty;
                    break;
            }
            // Pull-to-refresh is enabled only when the selected tab shows no items.
            SwipeRefreshLayout.Enabled = isEmpty;
        }

        public override void Search()
        {
            Refresh();
        }
    }
}
