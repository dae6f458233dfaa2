/*
 * Shows a group through GroupDetailViewModel, which reads the intent's navigation parameter before
 * base.OnCreate runs. Posts appear in a RecyclerView over ViewModel.Items whose rows are
 * FeedListItems, each given this activity as its IFeedActivity. Scrolling asks the view model for
 * more, and pulling down refreshes it. Header, About fields, tab switch, action button, spinner
 * and empty view follow view-model properties through bindings and WhenAnyValue subscriptions, and
 * taps on them run view-model commands. Loading itself is left to OnResume.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Views.Feed;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>
    /// A group (AppPage.GroupFeed): its posts (each a FeedListItem, this screen their IFeedActivity)
    /// with the new post button, or its About (description, website); the members count opens the
    /// members, the toolbar's menu button the group menu.
    /// </summary>
    [Activity(Label = "Group", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupFeedActivity : AppCompatActivityBase<GroupDetailViewModel>, IFeedActivity
    {
        /// <summary>
        /// False until the first OnResume, which uses it to choose between the first load and later
        /// refreshes.
        /// </summary>
        private bool _loaded;
        public TextView group_name { get; set; }
        public TextView group_members { get; set; }
        public Button group_switch_tab { get; set; }
        public View group_about { get; set; }
        public TextView group_information { get; set; }
        public TextView group_website { get; set; }
        public View group_posts { get; set; }
        public SwipeRefreshLayout swipe_refresh_layout { get; set; }
        public RecyclerView list { get; set; }
        public View empty_view { get; set; }
        public Button list_action_button { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new GroupDetailViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_group_feed);

            var menuButton = AddRightToolBarButton();
            menuButton.ContentDescription = AppResources.tab_menu_title;
            menuButton.Click += (s, e) => ViewModel.TopRightMenuButtonCommand.ExecuteCommand();

            list.SetLayoutManager(new LinearLayoutManager(this));
            // Rows are re-bound by calling Initialise on the FeedListItem for each position shown;
            // the item and position arguments are not used here.
            list.SetAdapter(new TabListAdapter<FeedPostDtoViewModel>(ViewModel.Items, Resource.Layout.feed_list_item,
                view => new FeedListItem(view, this, FeedName.Group),
                (holder, item, position) => ((FeedListItem)holder).Initialise()));
            // The view model itself is the load-more target, so paging state lives there, unlike
            // on the group list screens built on GroupListActivityBase.
            list.AddOnScrollListener(new RecyclerViewLoadMoreScrollListener(ViewModel));
            empty_view.CustomizeEmptyView(ViewModel.EmptyViewTitle, ViewModel.EmptyViewDescription, Resource.Drawable.ic_feed);
            swipe_refresh_layout.Refresh += (s, e) => ViewModel.ExecuteRefreshCommand();

            this.OneWayBind(ViewModel, vm => vm.GroupName, v => v.group_name.Text);
            // The count and the Members text are joined as they are; for example, 12 becomes 12
            // directly followed by that resource text.
            this.OneWayBind(ViewModel, vm => vm.Members, v => v.group_members.Text, m => m + AppResources.Members);
            this.OneWayBind(ViewModel, vm => vm.IsGroupMembersViewVisible, v => v.group_members.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Information, v => v.group_information.Text);
            this.OneWayBind(ViewModel, vm => vm.IsInformationVisible, v => v.group_information.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.WebsiteName, v => v.group_website.Text);
            this.OneWayBind(ViewModel, vm => vm.IsWebsiteVisible, v => v.group_website.Visibility, v => v.ToVisibility());
            // Posts and About are shown one at a time, and the switch button names the hidden
            // view; while Posts is showing, it reads AboutText.
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(state =>
            {
                var posts = state == GroupDetailViewState.Posts;
                group_posts.Visibility = posts.ToVisibility();
                group_about.Visibility = (!posts).ToVisibility();
                group_switch_tab.Text = posts ? ViewModel.AboutText : ViewModel.PostsText;
            });
            // Any state other than Hidden shows the button.
            this.WhenAnyValue(x => x.ViewModel.ActionButtonState)
                .Subscribe(state => list_action_button.Visibility = (state != FloatingActionButtonState.Hidden).ToVisibility());
            // IsBusy drives the refresh spinner, so it spins whenever the view model is busy, not
            // only after a pull.
            this.WhenAnyValue(x => x.ViewModel.IsBusy).Subscribe(busy => swipe_refresh_layout.Refreshing = busy);
            this.WhenAnyValue(x => x.ViewModel.IsZeroStateViewVisible).Subscribe(empty => empty_view.Visibility = empty.ToVisibility());

            list_action_button.Text = AppResources.NewPost;
            this.BindCommand(ViewModel, vm => vm.ActionButtonCommand, v => v.list_action_button);
            this.BindCommand(ViewModel, vm => vm.SwitchTabCommand, v => v.group_switch_tab);
            this.BindCommand(ViewModel, vm => vm.NavigateToGroupMembersCommand, v => v.group_members);
            this.BindCommand(ViewModel, vm => vm.NavigateToWebsiteCommand, v => v.group_website);
        }

        /// <summary>Loads when first shown, and again on coming back (a setting or post may have changed).</summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (_loaded)
                ViewModel.ExecuteRefreshCommand();
            else
                ViewModel.ExecuteLoadCommand();
            _loaded = true;
        }
    }
}
