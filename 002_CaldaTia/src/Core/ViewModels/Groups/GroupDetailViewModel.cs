/*
 * Drives a group's page, which has a paged feed of group posts and an About tab showing the
 * group's description and website. A navigation parameter sets GroupId and the starting tab. Each
 * load fetches the group together with one page of its feed, and MapDto copies the group's fields
 * onto reactive properties. Reactive subscriptions turn those properties into visibility flags,
 * the floating button state and the busy flag. A message bus listener keeps the description in
 * step with edits to the same group until Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Environment;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupDetailViewModel : FeedViewModelBase
    {
        public override string EmptyViewTitle => AppResources.NoPosts;

        protected override PostType? PostType => StudentEngage.Models.PostType.Group;

        private readonly IDisposable _messageBusSubscription;

        [Reactive]
        public bool FromMainFeed { get; set; }

        [Reactive]
        public int GroupId { get; set; }

        [Reactive]
        public string GroupName { get; set; }

        [Reactive]
        public string GroupImageURL { get; set; }

        [Reactive]
        public bool ShowTopView { get; set; }

        [Reactive]
        public string Information { get; set; }

        [Reactive]
        public bool IsInformationVisible { get; set; }

        [Reactive]
        public string Website { get; set; }

        [Reactive]
        public string WebsiteName { get; set; }

        [Reactive]
        public bool IsWebsiteVisible { get; set; }

        [Reactive]
        public bool Admin { get; set; }

        [Reactive]
        public int Members { get; set; }

        [Reactive]
        public bool Private { get; set; }

        [Reactive]
        public string Password { get; set; }

        [Reactive]
        public bool GroupIsReadOnly { get; set; }

        [Reactive]
        public StudentEngage.Models.GroupMembershipStatus Status { get; set; }

        [Reactive]
        public bool IsGroupMembersViewVisible { get; set; }
        
        [Reactive]
        public GroupDetailViewState ViewState { get; set; }

        [Reactive]
        public FloatingActionButtonState ActionButtonState { get; set; }

        public ReactiveCommand<Unit, Unit> TopRightMenuButtonCommand { get; set; }

        public ReactiveCommand<UserProfileSummaryDTO, Unit> NavigateToUserProfileCommand { get; set; }
        
        public ReactiveCommand<Unit, Unit> NavigateToGroupMembersCommand { get; set; }
        
        public ReactiveCommand<Unit, Unit> NavigateToWebsiteCommand { get; }

        public GroupDetailViewModel()
        {
            ToolBarTitle = AppResources.GroupTitle;

            TopLeftButtonState = TopLeftButtonState.Back;
                
            // Toggles between the two tabs: Posts becomes About, and any other state, About
            // included, becomes Posts.
            SwitchTabCommand = CheckedCommand.Create(() =>
            {
                ViewState = ViewState == GroupDetailViewState.Posts
                    ? GroupDetailViewState.About
                    : GroupDetailViewState.Posts;
            });

            TopRightMenuButtonCommand = ReactiveCommand.Create(NavigateToGroupMenu);

            NavigateToUserProfileCommand = ReactiveCommand.Create<UserProfileSummaryDTO>(NavigateToUserProfile);

            NavigateToGroupMembersCommand = ReactiveCommand.Create(NavigateToGroupMembers);

            // The lambda reads Website when the command runs, so it opens the address from the
            // latest MapDto, not the value at construction.
            NavigateToWebsiteCommand = CheckedCommand.CreateFromTask(() => NavigationService.OpenExternalContentAsync(Website));

            // WhenAnyValue emits the current value at once, so the action button state is set
            // during construction as well as on each tab change and each GroupIsReadOnly or Admin change.
            this.WhenAnyValue(v => v.ViewState, v => v.GroupIsReadOnly, v => v.Admin, (state, readOnly, admin) => state)
                .Subscribe(HandleViewStateChange);

            // Because of the Where filter, the flag is only ever set to true here. A later Members
            // value of 0 leaves it true.
            this.WhenAnyValue(v => v.Members)
                .Where(x => x > 0)
                .Subscribe(x => IsGroupMembersViewVisible = x > 0);

            // Uses a null-or-empty check, while MapDto applies a whitespace check right after
            // setting Information. So a description of only spaces ends up hidden after a load,
            // but shown if it arrives through the message bus.
            this.WhenAnyValue(v => v.Information)
                .Subscribe(info => IsInformationVisible = !string.IsNullOrEmpty(info));

            // IsBusy is the OR of the latest IsExecuting values of these five commands. For
            // example, a running refresh keeps it true, and it drops to false only when all five
            // are idle.
            this.WhenAnyObservable(v => v.NavigateToUserProfileCommand.IsExecuting,
                    v => v.TopRightMenuButtonCommand.IsExecuting,
                    v => v.LoadMoreCommand.IsExecuting,
                    v => v.RefreshCommand.IsExecuting,
                    v => v.LoadCommand.IsExecuting,
                    (a, b, c, d, e) => a || b || c || d || e)
                .Subscribe(x =>
                {
                    IsBusy = x;
                });

            // Compares against GroupId at the moment the event arrives, so edits for other groups
            // are ignored. ShowTopView is not recomputed here.
            _messageBusSubscription = MessageBus.Current.Listen<GroupInformationMessageBusEvent>()
                .Subscribe(e =>
                {
                    if (e.GroupId == GroupId)
                    {
                        Information = e.EditedInformation;
                    }
                });
        }

        /// <summary>
        /// Only About and Posts are handled. Any other state leaves ActionButtonState as it was.
        /// </summary>
        private void HandleViewStateChange(GroupDetailViewState viewState)
        {
            switch (viewState)
            {
                case GroupDetailViewState.About:
                    ActionButtonState = FloatingActionButtonState.Hidden;
                    break;
                case GroupDetailViewState.Posts:
                    // This runs again when GroupIsReadOnly or Admin changes, so an update
                    // from MapDto takes effect at once.
                    ActionButtonState = GroupIsReadOnly && !Admin
                        ? FloatingActionButtonState.Hidden
                        : FloatingActionButtonState.Add;
                    break;
            }
        }

        /// <summary>
        /// Setting ViewState here re-runs HandleViewStateChange through the WhenAnyValue
        /// subscription, so the button matches the starting tab.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var navParameter = store.Get<GroupFeedNavigationParameter>();
            GroupId = navParameter.GroupId;
            ViewState = navParameter.GroupViewState;
            FromMainFeed = navParameter.FromMainFeed;
        }

        /// <summary>
        /// Opens the new-post page aimed at this group. The button offering this is hidden on
        /// About, and also on Posts for non-admins of a read-only group.
        /// </summary>
        protected override async Task ActionButtonClicked()
        {
            var postNavigationParameter = new PostNavigationParameter
            {
                Id = GroupId,
                PostType = StudentEngage.Models.PostType.Group
            };

            NavigationService.NavigateTo(AppPage.NewPost, postNavigationParameter);
        }
        
        private void NavigateToGroupMenu()
        {
            // Admin holds the last mapped value, which is false before the first load completes.
            var params1 = new GroupMenuNavigationParameter
            {
                GroupId = GroupId,
                IsAdmin = Admin
            };

            NavigationService.NavigateTo(AppPage.GroupMenu, params1);
        }
        
        private void NavigateToUserProfile(UserProfileSummaryDTO p)
        {
            var userProfileNavigationParameter = new ProfileNavigationParameter
            {
                ProfileId = p.Id,
                ImageUrl = p.ImageUrl,
                DisplayName = p.DisplayName
            };

            NavigationService.NavigateTo(AppPage.Profile, userProfileNavigationParameter);
        }
        public void NavigateToGroupMembers() => NavigationService.NavigateTo(AppPage.ViewGroupMembers, new GroupSettingsNavigationParameter { GroupId = GroupId});
        
        protected override async Task<IEnumerable<FeedPostDTO>> GetItemsAsync(CancellationToken ct)
        {
            // Resetting first makes a load or refresh start from the first page instead of
            // continuing from where paging left off.
            ResetPageNumber();

            return await LoadItems();
        }

        protected override async Task<IEnumerable<FeedPostDTO>> GetMoreItems(CancellationToken ct)
        {
            // Keeps the current PageNumber, so this continues from wherever paging stands.
            return await LoadItems();
        }

        protected override async Task<List<FeedPostDTO>> LoadItems()
        {
            ApiGroupDTO result = null;

            try
            {
                // Each call fetches the group details as well as a feed page, so the header fields
                // are re-mapped on every page, including load-more.
                result =  await TorrarelApiV2.GetGroup(GroupId, PageNumber, NumberOfRows);

                // A null result or a null feed counts as zero posts.
                SetupLoadMore(result?.Feed?.Count ?? 0);

                MapDto(result);
            }
            catch (TorrarelApiException ex)
            {
                // Forbidden aborts the unit of work. Any other TorrarelApiException is swallowed and
                // yields an empty list. Other exception types propagate.
                if (ex.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await NavigationService.AbortUnitOfWork(ex, false);
                }
            }

            // After a swallowed exception, result is still null, so the caller gets an empty list
            // instead of null.
            return result?.Feed ?? new List<FeedPostDTO>();

        }

        private void MapDto(ApiGroupDTO g)
        {
            // A null group leaves every property at its previous value.
            if (g == null)
                return;

            GroupImageURL = g.GroupImageURL;
            GroupIsReadOnly = g.GroupIsReadOnly;
            Status = g.Status;

            Admin = g.Admin;
            Members = g.Members;
            Private = g.Private;
            Password = g.Password;
            IsGroupOrPostAdmin = g.Admin;

            // Sets both the base feed name and the local GroupName from the same value.
            FeedName = GroupName = g.GroupName;
            IsReadOnly = g.GroupIsReadOnly;

            Information = g.Description;
            Website = g.Website;
            // Falls back to the raw address when the display name is blank, so the link always
            // shows some text whenever Website is set.
            WebsiteName = !string.IsNullOrWhiteSpace(g.WebsiteName) ? g.WebsiteName : g.Website;
            IsInformationVisible = !string.IsNullOrWhiteSpace(Information);
            IsWebsiteVisible = !string.IsNullOrWhiteSpace(Website);
            // Computed from the flags set just above. A later message bus edit to Information does
            // not update it.
            ShowTopView = IsWebsiteVisible || IsInformationVisible;
        }

        public override async Task<bool> GoBack()
        {
            // Clearing the flag means only the first back press takes this path. Later presses go
            // through the tab logic below.
            if (FromMainFeed)
            {
                FromMainFeed = false;
                return true;
            }

            if (ViewState == GroupDetailViewState.Posts)
            {
                // On Posts, back switches to About and returns false. From About it returns true.
                ViewState = GroupDetailViewState.About;
                return false;
            }

            return true;
        }

        public override void Dispose()
        {
            // The base is disposed first, then the message bus listener.
            base.Dispose();

            _messageBusSubscription?.Dispose();
        }
    }
}
