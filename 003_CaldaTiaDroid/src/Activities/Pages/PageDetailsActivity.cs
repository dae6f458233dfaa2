/*
 * Builds the page screen from a PageDetailViewModel that is created and filled from the Intent
 * before OnCreateWithActionBar runs, then ties each widget to it. Text and visibility use one-way
 * bindings, buttons use commands, and WhenAnyValue subscriptions handle widgets that depend on two
 * properties at once. The About and Posts tabs do not change state themselves: they ask the view
 * model to switch, and a subscription on ViewState then shows either the About panel or the
 * swipe-refresh posts list. The posts adapter shares ViewModel.Items, and OnRestart refreshes the
 * view model so a return shows current data.
 */
using System;
using System.Globalization;
using System.Reactive.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.Feed;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Views.Feed;

namespace CaldaTia.Droid.Activities.Pages
{
    /// <summary>
    /// A page (AppPage.PageDetails): its name, followers and follow button, the About tab
    /// (information, opening hours, website, location on the map) and the Posts tab (each post a
    /// FeedListItem, this screen their IFeedActivity; the page's admins add posts); the toolbar's
    /// more button opens the page's menu.
    /// </summary>
    [Activity(Label = "Page", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PageDetailsActivity : PagedListAppCompatActivityBase<PageDetailViewModel, FeedPostDtoViewModel, FeedPostDTO>, IFeedActivity
    {
        /// <summary>
        /// Not assigned in this file; OnCreate reads them only after OnCreateWithActionBar has run.
        /// </summary>
        public TextView PageName { get; set; }
        public TextView PageFollowers { get; set; }
        public Button PageFollowButton { get; set; }
        public Button PageAboutTab { get; set; }
        public Button PagePostsTab { get; set; }
        public LinearLayout PageAbout { get; set; }
        public TextView PageInformation { get; set; }
        public TextView PageOpeningHours { get; set; }
        public TextView PageWebsite { get; set; }
        public TextView PageLocation { get; set; }

        /// <summary>
        /// Looked up on every access rather than stored, so they are only usable once the layout is
        /// set; before that FindViewById returns null.
        /// </summary>
        private RecyclerView Posts => FindViewById<RecyclerView>(Resource.Id.list);
        private Button ActionButton => FindViewById<Button>(Resource.Id.list_action_button);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The view model reads its navigation parameter before the layout and bindings exist,
            // so the bindings below start from the page's data.
            ViewModel = new PageDetailViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            OnCreateWithActionBar(savedInstanceState, Resource.Layout.activity_page_details);

            var more = AddRightToolBarButton();
            more.SetImageResource(Resource.Drawable.ic_toolbar_more);
            more.ContentDescription = "More";
            // Kept in ToolBarRightButton1 because BindCommand needs a property of the view to bind
            // to, not a local variable.
            ToolBarRightButton1 = more;
            this.BindCommand(ViewModel, vm => vm.NavigateToPageMoreCommand, v => v.ToolBarRightButton1);

            this.OneWayBind(ViewModel, vm => vm.PageName, v => v.PageName.Text);
            // A null follower count shows nothing; otherwise, for example, 12 becomes "12"
            // followed by a space and the PageLikes text, formatted with the current culture.
            this.OneWayBind(ViewModel, vm => vm.NumberOfFollowers, v => v.PageFollowers.Text,
                n => n == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0} {1}", n, Localization.Resources.AppResources.PageLikes));
            this.BindCommand(ViewModel, vm => vm.NavigateToPageLikesCommand, v => v.PageFollowers);
            // The follow button's label and visibility come from two properties, so both are
            // watched and the button is redrawn when either changes; the label is read from
            // LikePageViewButtonLabel at that moment.
            this.WhenAnyValue(v => v.ViewModel.IsLikedPage, v => v.ViewModel.IsLikePagesVisible)
                .Subscribe(_ =>
                {
                    PageFollowButton.Text = ViewModel.LikePageViewButtonLabel;
                    PageFollowButton.SetVisibility(ViewModel.IsLikePagesVisible);
                });
            this.BindCommand(ViewModel, vm => vm.LikeOrUnLikePageCommand, v => v.PageFollowButton);

            // Tab titles are set once here rather than bound, so they keep the values read at
            // creation.
            PageAboutTab.Text = ViewModel.AboutText;
            PagePostsTab.Text = ViewModel.PostsText;
            PageAboutTab.Click += (s, e) => SwitchTo(PageDetailViewState.About);
            PagePostsTab.Click += (s, e) => SwitchTo(PageDetailViewState.Posts);
            this.WhenAnyValue(v => v.ViewModel.ViewState, v => v.ViewModel.ShowTopView)
                .Subscribe(_ =>
                {
                    // About shows the About panel only when ShowTopView is also true and hides the
                    // posts list; Posts hides the panel and shows the list.
                    var about = ViewModel.ViewState == PageDetailViewState.About;
                    PageAbout.SetVisibility(about && ViewModel.ShowTopView);
                    SwipeRefreshLayout.SetVisibility(!about);
                });

            this.OneWayBind(ViewModel, vm => vm.Information, v => v.PageInformation.Text);
            this.OneWayBind(ViewModel, vm => vm.IsInformationAvailable, v => v.PageInformation.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.OpeningHours, v => v.PageOpeningHours.Text);
            this.OneWayBind(ViewModel, vm => vm.IsOpeningHoursAvailable, v => v.PageOpeningHours.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.WebsiteName, v => v.PageWebsite.Text);
            this.OneWayBind(ViewModel, vm => vm.IsWebsiteAvailable, v => v.PageWebsite.Visibility, x => x.ToVisibility());
            this.BindCommand(ViewModel, vm => vm.NavigateToWebsiteCommand, v => v.PageWebsite);
            this.OneWayBind(ViewModel, vm => vm.Location, v => v.PageLocation.Text);
            this.OneWayBind(ViewModel, vm => vm.IsLocationAvailable, v => v.PageLocation.Visibility, x => x.ToVisibility());
            PageLocation.Click += (s, e) =>
            {
                // The map opens only when both coordinates are known. They are joined with the
                // invariant culture so the separator is always a point, for example 51.5 and -0.12
                // give "51.5,-0.12".
                if (ViewModel.Latitude.HasValue && ViewModel.Longitude.HasValue)
                    OpenMap(string.Format(CultureInfo.InvariantCulture, "{0},{1}", ViewModel.Latitude, ViewModel.Longitude), ViewModel.Address);
            };

            Posts.SetLayoutManager(new LinearLayoutManager(this));
            // The adapter reads ViewModel.Items itself, and each row holder is a FeedListItem with
            // this activity as its IFeedActivity and the Page feed name.
            Posts.SetAdapter(new TabListAdapter<FeedPostDtoViewModel>(ViewModel.Items, Resource.Layout.feed_list_item,
                view => new FeedListItem(view, this, FeedName.Page),
                (holder, item, position) => ((FeedListItem)holder).Initialise()));
            Posts.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(this));
            // IsLoading drives the swipe-refresh spinner for the posts list.
            this.WhenAnyValue(x => x.ViewModel.IsLoading)
                .Subscribe(ShowSwipeToRefreshProgress);
            ActionButton.Text = Localization.Resources.AppResources.NewPost;
            // The new-post button shows only when ActionButtonState is Add; any other state hides
            // it.
            this.OneWayBind(ViewModel, vm => vm.ActionButtonState, v => v.ActionButton.Visibility, x => (x == FloatingActionButtonState.Add).ToVisibility());
            this.BindCommand(ViewModel, vm => vm.ActionButtonCommand, v => v.ActionButton);
        }

        private void SwitchTo(PageDetailViewState state)
        {
            // SwitchTabCommand takes no target state, so it runs only when the wanted tab differs
            // from the current one. Otherwise a tap on the tab already open could switch away from
            // it.
            if (ViewModel.ViewState != state)
                ViewModel.SwitchTabCommand.ExecuteCommand();
        }

        /// <summary>Coming back from the page's settings or a new post shows the page as it is now.</summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            ViewModel.ExecuteRefreshCommand(true);
        }
    }
}
