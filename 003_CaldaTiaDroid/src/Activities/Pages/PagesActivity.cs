/*
 * Shows pages in up to three ViewPager tabs, each a RecyclerView that the fragment adapter builds
 * when the tab's view is first needed. Each tab keeps a function rather than a list: while a
 * search term is active it returns the search results, and otherwise the provider's own list.
 * ShowAll calls every function again and gives each tab a new adapter. OnResume and
 * swipe-to-refresh reload the three providers together and repeat any active search, while Search
 * runs a new search and redraws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.Pages;
using CaldaTia.Core.DataProviders.Pages;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// The pages I follow, suggested pages and, when I have some, my own, each a tab; the search box
    /// filters all three (SearchedPagesProvider); a row opens the page, the button creates one.
    /// </summary>
    [Activity(Label = "Pages", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class PagesActivity : SearchActivityBase<PagesViewModel>
    {
        private readonly LikedPagesProvider _liked = new LikedPagesProvider();
        private readonly SuggestedPagesProvider _suggested = new SuggestedPagesProvider();
        private readonly OwnedPagesProvider _owned = new OwnedPagesProvider();
        private readonly SearchedPagesProvider _searched = new SearchedPagesProvider();
        /// <summary>
        /// Filled only when a tab's view is created, so a tab the pager has not yet built is not in
        /// the list ShowAll goes through.
        /// </summary>
        private readonly List<(RecyclerView List, Func<List<PageSummaryDTO>> Pages)> _tabs = new();

        public ViewPager Pager { get; set; }
        public ImageButton FloatingButton { get; set; }
        protected MySwipeRefreshLayout SwipeRefreshLayout { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            OnCreate(bundle, Resource.Layout.activity_groups);
            ViewModel = new PagesViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            SearchEditText.Hint = AppResources.Search;

            var adapter = new GenericFragmentPagerAdapter(SupportFragmentManager);
            AddTab(adapter, AppResources.Liked, () => _searched.HasPagesFilteredByTerm ? _searched.LikedPages : _liked.Pages);
            AddTab(adapter, AppResources.Suggested, () => _searched.HasPagesFilteredByTerm ? _searched.SuggestedPages : _suggested.Pages);
            // The mine tab is added only when the view model reports that the user has pages, so
            // there are two or three tabs.
            if (ViewModel.UserHasPages)
                AddTab(adapter, GetString(Resource.String.pages_mine), () => _searched.HasPagesFilteredByTerm ? _searched.OwnedPages : _owned.Pages);
            // With at most three tabs, a limit of 3 keeps every built tab alive, so the lists held
            // in _tabs stay on screen.
            Pager.OffscreenPageLimit = 3;
            Pager.Adapter = adapter;
            FindViewById<AccessibleTabLayout>(Resource.Id.groupsTabs).SetupWithViewPager(Pager);
            // The tab to show follows SelectedPagesTab and is switched without animation.
            this.WhenAnyValue(v => v.ViewModel.SelectedPagesTab)
                .Subscribe(tab => Pager.SetCurrentItem(tab, false));

            FloatingButton.SetButtonState(FloatingActionButtonState.Add);
            // The create button is shown only when UserRoleHelper allows creating pages.
            FloatingButton.SetVisibility(UserRoleHelper.IsCreatePagesVisible);
            this.BindCommand(ViewModel, vm => vm.NavigatoToUpdatePageCommand, v => v.FloatingButton);
            // Pulling to refresh runs the same Refresh as OnResume.
            SwipeRefreshLayout.SetWithAction(async () => await Refresh());
        }

        private void AddTab(GenericFragmentPagerAdapter adapter, string title, Func<List<PageSummaryDTO>> pages)
        {
            // The list is created inside the fragment's view callback, where it is registered in
            // _tabs and filled for the first time.
            adapter.AddFragmentView((inflater, container, bundle) =>
            {
                var list = new RecyclerView(this);
                list.SetLayoutManager(new LinearLayoutManager(this));
                _tabs.Add((list, pages));
                Show(list, pages());
                return list;
            }, title);
        }

        private void Show(RecyclerView list, List<PageSummaryDTO> pages)
        {
            // Each call creates a new adapter over the given list. The row click reads
            // pages[position] from that same list, so the id opened matches the row shown.
            list.SetAdapter(new TabListAdapter<PageSummaryDTO>(pages, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position => ViewModel.NavigateToPageDetails(pages[position].Id)),
                (holder, page, position) => ((TextRowHolder)holder).Text.Text = page.Name));
        }

        private void ShowAll()
        {
            // Each tab's function is called again, so HasPagesFilteredByTerm is checked at this
            // moment.
            foreach (var (list, pages) in _tabs)
                Show(list, pages());
        }

        /// <summary>Every return (from a page, or a new one) shows the lists as they are now.</summary>
        protected override async void OnResume()
        {
            base.OnResume();
            await Refresh();
        }

        private async Task Refresh()
        {
            // The ShowProgress object is disposed when the block ends, even if a load throws.
            using (new ShowProgress(SwipeRefreshLayout))
            {
                // The three providers load in parallel, and all of them finish before any active
                // search is run again with its stored SearchTerm.
                await Task.WhenAll(_liked.Initialize(), _suggested.Initialize(), _owned.Initialize());
                if (_searched.HasPagesFilteredByTerm)
                    await _searched.Search(_searched.SearchTerm);
                ShowAll();
            }
        }

        public override async void Search()
        {
            // Searches with the box's current text; ShowAll then switches each tab between results
            // and full lists according to HasPagesFilteredByTerm.
            await _searched.Search(SearchEditText.Text);
            ShowAll();
        }
    }
}
