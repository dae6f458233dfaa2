/*
 * Loads feed pages for a feed view built on FeedViewModelBase, which calls LoadItems for each
 * page. Logged-in users get the unified feed, paged by a timestamp cursor plus PageNumber.
 * Anonymous users get the public feed for the app name. Each load stores the first post's id in
 * AppEnvironment, sizes load-more from the post count and, on the first load alone, fills the
 * suggested people and groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Localization.Resources;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using ZalvoVik.Domain.MobileApp;
using ZalvoVik.Domain.MobileApp.Notifications;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Localization;

namespace CaldaTia.Core.ViewModels.Home
{
    public class FeedViewModel : FeedViewModelBase, IDisposable
    {
        private NotificationTotal _lastNotificationTotal;
        /// <summary>
        /// Both conditions must hold: a signed-in user whose role allows posting to the feed.
        /// </summary>
        public bool IsActionButtonVisible => Environment.IsLoggedIn && UserRoleHelper.IsFeedPostButtonVisible;

        public ObservableCollection<BasicProfileDtoViewModel> SuggestedPeople;
        public ObservableCollection<BasicGroupDtoViewModel> SuggestedGroups;
        bool _loaded;

        public override string EmptyViewTitle { get { return AppResources.NoItems; } }

        protected override async Task ActionButtonClicked()
        {
            NavigationService.NavigateTo(AppPage.NewPost,new PostNavigationParameter(){PostType = StudentEngage.Models.PostType.Feed});
        }

        protected override PostType? PostType => null;

        DateTime pageStart = DateTime.MaxValue;

        protected override async Task<List<FeedPostDTO>> LoadItems()
        {
            FeedDTO feed = null;
            if (Environment.IsLoggedIn)
            {
                // Page zero is a fresh load, so the cursor restarts at DateTime.MaxValue and the
                // newest posts come first.
                if (PageNumber == 0)
                {
                    pageStart = DateTime.MaxValue;
                }

                // A null reply becomes an empty FeedDTO, so the null-conditional checks below work
                // on it.
                feed = await TorrarelApiV2.GetUnifiedFeed(pageStart, PageNumber, NumberOfRows) ?? new();

                // The cursor becomes the last post's timestamp, so a page ending at time T makes
                // the next call ask from T; an empty page puts it back to MaxValue.
                pageStart = DateTime.MaxValue;
                if (feed.Posts?.Count > 0)
                {
                    pageStart = feed.Posts.Last().Timestamp;
                }
            }
            else
            {
                feed = await TorrarelApiV2.GetPublicFeed(Environment?.Settings?.AppName, PageNumber, NumberOfRows) ?? new();
            }

            // Reset first so an empty page leaves 0 rather than an older id.
            AppEnvironment.LastFeedPostId = 0;
            if (feed.Posts?.Count > 0) AppEnvironment.LastFeedPostId = feed.Posts.First().FeedPostId;

            SetupLoadMore(feed.Posts?.Count ?? 0);

            // Suggestions are read only on the first load; later pages and page-zero reloads keep
            // them.
            if (!_loaded)
            {
                _loaded = true;
                if (feed.SuggestedGroups != null)
                    SuggestedGroups = new ObservableCollection<BasicGroupDtoViewModel>(feed.SuggestedGroups.Select((g) => new BasicGroupDtoViewModel(g)));

                if (feed.SuggestedPeople != null)
                    SuggestedPeople = new ObservableCollection<BasicProfileDtoViewModel>(feed.SuggestedPeople.Select((p) => BasicProfileDtoViewModel.CreateFromDto(p)));
            }

            return feed.Posts;
        }
    }
}
