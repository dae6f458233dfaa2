/*
 * Wraps one feed post DTO as a reactive view model for a feed list. The constructor copies the DTO
 * fields, builds the display strings and wires up the commands, then calls Setup. Setup looks for
 * attachments or for a YouTube or Open Graph link in the body, and starts the asynchronous Open
 * Graph load. ContentTypeSetUp is the main place that derives ContentType, FeedText, the line
 * count and the visibility flags from Removed and the attachment or link state. It is rerun
 * whenever a removal, a failed removal or an update changes that state. Likes and removals are
 * applied optimistically and reverted when the API call does not succeed, and navigation commands
 * set the parent feed's SuppressRefresh flag.
 */
using StudentEngage.Models;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.ViewModels.Base;
using System.Reactive;
using ReactiveUI;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Services.Thumbnail;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Extensions;
using System.Linq;
using CaldaTia.Core.Common;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Environment;
using CaldaTia.Network;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Pages;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto.Feed
{
    public class FeedPostDtoViewModel : MappedViewModel<FeedPostDtoViewModel, FeedPostDTO>
    {
        #region Declarations 
        /// <summary>
        /// Optional owning feed; it is used only for its FeedName fallback and its SuppressRefresh
        /// flag, and every use checks it for null.
        /// </summary>
        private readonly FeedViewModelBase? parentViewModel;

        /// <summary>
        /// Lets a group or page admin remove posts they did not write; assigned after Setup, so
        /// UpdateExpandButtonMenu is run again at the end of the constructor.
        /// </summary>
        private readonly bool _isGroupOrPostAdmin;
        private readonly bool _isReadOnly;

        #region Visibility Properties
        /// <summary>
        /// Rebuilt from scratch by UpdateExpandButtonMenu and shown as-is by ExpandButtonClicked,
        /// so its contents are whatever the last rebuild produced.
        /// </summary>
        public List<ReactiveMenuItem> ExpandButtonItems = new List<ReactiveMenuItem>();

        [Reactive] public FeedPostContentType ContentType { get; internal set; }

        [Reactive] public string? FeedText { get; set; }
        /// <summary>
        /// Default of 4 lines for normal posts; a removed post drops this to 1, and the text,
        /// YouTube and Open Graph layouts set it back to 4.
        /// </summary>
        [Reactive] public int FeedTextNumberOfLines { get; set; } = 4;
        [Reactive] public OpenGraphContent? OpenGraphContent { get; set; }
        [Reactive] public string? YoutubeUrl { get; set; }

        [Reactive] public bool IsExpandButtonVisible { get; set; }
        [Reactive] public bool LikedByUser { get; set; }
        [Reactive] public string? LikesDisplay { get; internal set; }
        [Reactive] public string? CommentsDisplay { get; internal set; }

        [Reactive] public bool IsFeedTextVisible { get; internal set; } = true;
        [Reactive] public bool IsCommentButtonVisible { get; internal set; }
        [Reactive] public bool IsCommentTextVisible { get; internal set; }
        [Reactive] public bool IsLikeAndCommentButtonLayoutVisible { get; internal set; }
        #endregion

        public bool PreventCommenting { get; set; }

        [Reactive] 
        public ProfileViewState ViewState { get; private set; }

        /// <summary>
        /// Read from the app environment on every access, so menus and visibility reflect the login
        /// state at the time they are rebuilt.
        /// </summary>
        public bool IsLoggedIn => AppEnvironment.Current.IsLoggedIn;

        /// <summary>
        /// Both are false when the list is null, because the null-conditional comparison yields
        /// false rather than throwing.
        /// </summary>
        private bool HasImages => AttachedImages?.Count > 0;
        private bool HasFiles => AttachedFiles?.Count > 0;

        private string? OpenGraphUrl { get; set; }
        #endregion

        #region Properties

        private PostContentDTO Content { get; }
        private BasicProfileDtoViewModel TimelineOwner { get; }
        public PostType PostType { get; }
        public DateTime Timestamp { get; }
        public string TimestampDisplay => Timestamp.To24HourDateAtTimeString();
        private bool Removed { get; set; }
        public int Likes { get; private set; }
        private int Comments { get; set; }
        private bool CurrentUserIsBlocked { get; }
        /// <summary>
        /// Compares the poster with the signed-in owner id from the shared environment; used to
        /// offer the Remove item to a post's author.
        /// </summary>
        public bool IsPostAuthor => Poster?.ProfileId == MappedViewModel<FeedPostDtoViewModel, FeedPostDTO>.Environment.OwnerUserId;
        

        public int FeedPostId { get; internal set; }
        public int FeedId { get; internal set; }
        public DisplayPosterDtoViewModel DisplayPoster { get; internal set; }
        public BasicProfileDtoViewModel? Poster { get; internal set; }

        public string PostedOnTimeLineDisplay { get; internal set; }

        public List<AttachedImage>? AttachedImages { get; internal set; }

        public List<AttachedFile>? AttachedFiles { get; internal set; }
        #endregion

        #region Commands
        public ReactiveCommand<Unit, Unit> ToggleLikeCommand { get; }
        public ReactiveCommand<Unit, Unit> RemovePostCommand { get; set; }
        public ReactiveCommand<Unit, Unit> ExpandButtonCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToPosterCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToPostTimelineCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToReportPostCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToUserProfileCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToViewPostCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToPostLikesScreenCommand { get; set; }
        internal ReactiveCommand<Unit, OpenGraphContent?> LoadOpenGraphCommand { get; }

        #endregion

        #region Reactive Commands
        /// <summary>
        /// Each access builds a new item with a new command, so every menu rebuild gets fresh
        /// instances.
        /// </summary>
        ReactiveMenuItem ReportPostMenuItem => new ReactiveMenuItem()
        {
            DisplayTextResourceString = AppResources.Report,
            Command = ReactiveCommand.Create(NavigateToReportPost)
        };

        /// <summary>
        /// Shares the single RemovePostCommand, so its ThrownExceptions handler applies however
        /// removal is started.
        /// </summary>
        ReactiveMenuItem RemovePostMenuItem => new ReactiveMenuItem()
        {
            DisplayTextResourceString = AppResources.Remove,
            Command = RemovePostCommand
        };
        #endregion

        #region Constructor
        public FeedPostDtoViewModel(FeedPostDTO f, bool isGroupOrPostAdmin, bool isReadOnly, FeedViewModelBase? parentViewModel = null)
        {
            // When no parent is passed the readonly field keeps its default null, which
            // ParentFeedSuppressRefresh and the FeedName fallback both handle.
            if (parentViewModel != null)
            {
                this.parentViewModel = parentViewModel;
            }

            // Set properties
            FeedPostId = f.FeedPostId;
            FeedId = f.FeedId;
            PostType = f.PostType;
            Poster = BasicProfileDtoViewModel.CreateFromDto(f.Poster);
            DisplayPoster = DisplayPosterDtoViewModel.CreateFromDto(f.DisplayPoster);
            Content = f.Content;
            Likes = f.Likes;
            Comments = f.Comments;
            Timestamp = f.Timestamp;
            LikedByUser = f.LikedByUser;
            Removed = f.Removed;

            // Trim is called directly, so TimelineOwnerText must not be null. A trimmed name
            // ending in a lowercase "s" uses the TimelineStringWithoutS suffix, and any other name
            // uses TimelineString.
            if (f.TimelineOwnerText.Trim().EndsWith("s"))
            {
                // Timeline owner name is plural, removed possessive apostrophe
                PostedOnTimeLineDisplay = AppResources.PostedOnText + f.TimelineOwnerText + AppResources.TimelineStringWithoutS;
            }
            else
            {
                PostedOnTimeLineDisplay = AppResources.PostedOnText + f.TimelineOwnerText + AppResources.TimelineString;
            }

            // Group and page posts may arrive without a timeline owner; a placeholder profile
            // named after the parent feed stands in so TimelineOwner is never null.
            var timelineOwner = f.TimelineOwner;

            // Set the timeline owner name as the group/page name when viewing the group/page posts
            if (timelineOwner is null)
            {
                timelineOwner = new BasicProfile();
                timelineOwner.DisplayName = parentViewModel?.FeedName ?? string.Empty;
            }

            TimelineOwner = BasicProfileDtoViewModel.CreateFromDto(timelineOwner);
            CurrentUserIsBlocked = f.CurrentUserIsBlocked;

            // Configure commands
            ToggleLikeCommand = ReactiveCommand.CreateFromTask(ToggleLike);
            // The Unit input is ignored; the command returns the parsed Open Graph content, or
            // null when there is nothing to load.
            LoadOpenGraphCommand = ReactiveCommand.CreateFromTask<Unit, OpenGraphContent?>(async x => await ParseOpenGraphContent());
            NavigateToReportPostCommand = ReactiveCommand.Create(NavigateToReportPost);
            NavigateToUserProfileCommand = ReactiveCommand.Create(NavigateToUserProfile);
            NavigateToViewPostCommand = ReactiveCommand.Create(NavigateToViewPost);
            NavigateToPostLikesScreenCommand = ReactiveCommand.Create(NavigateToPostLikes);
            NavigateToPosterCommand = ReactiveCommand.Create(NavigateToPoster);
            NavigateToPostTimelineCommand = ReactiveCommand.Create(NavigateToPostTimeLine);
            // Exceptions thrown by RemovePost are routed to ThrownExceptions rather than out of
            // the command, which is why the handler below exists.
            RemovePostCommand = ReactiveCommand.CreateFromTask(RemovePost);

            // Failures inside RemovePost surface here rather than through its return value, so the
            // rollback at the end of RemovePost does not run for them; the post is restored here
            // instead. Only a Forbidden API response also aborts the unit of work.
            RemovePostCommand.ThrownExceptions.Subscribe((async exception =>
            {
                Removed = false;
                // Called without replacePostText, so the post goes back to its normal layout and
                // body text.
                ContentTypeSetUp();

                // Exceptions that are not API exceptions give null here and only trigger the
                // restore above.
                var apiException = exception as TorrarelApiException;

                if (apiException?.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await NavigationService.AbortUnitOfWork(exception);
                }
            }));

            ExpandButtonCommand = ReactiveCommand.CreateFromTask(ExpandButtonClicked);

            // Execute setup to update display properties
            Setup();
            // These flags are set only after Setup has already built the menu once with both still
            // false.
            _isGroupOrPostAdmin = isGroupOrPostAdmin;
            _isReadOnly = isReadOnly;

            IsCommentButtonVisible = !f.PreventCommenting;
            // Page posts ignore PreventCommenting for the comment text, so only removal hides it;
            // for other posts either flag hides it. For example, a page post with
            // PreventCommenting true and Removed false still shows the comment text.
            IsCommentTextVisible = f.PostType == PostType.Page ? !f.Removed : !f.PreventCommenting && !f.Removed;

            // Rebuilds the expand menu now that the admin flag is known, so admins get the Remove
            // item.
            UpdateExpandButtonMenu();
        }
        #endregion

        #region Update Methods
        /// <summary>
        /// Called by parent ListCollection to modify/update the post content.
        /// </summary>
        /// <param name="postUpdate">The message bus event triggering the reload</param>
        public void Update(FeedPostMessageBusEventBase postUpdate)
        {
            // Only three event types are handled; any other subclass of
            // FeedPostMessageBusEventBase is ignored.
            switch (postUpdate)
            {
                case FeedPostLikeStatusMessageBusEvent likeUpdate:
                    // Like state and count are taken from the event as given rather than toggled,
                    // so repeated events are harmless.
                    LikedByUser = likeUpdate.IsLiked;
                    Likes = likeUpdate.Count;
                    UpdateLikesDisplay();
                    return;
                case FeedPostRemovedMessageBusEvent removedUpdate:
                    // An event with IsRemoved false is ignored, so a post is never restored
                    // through this path.
                    if (removedUpdate.IsRemoved)
                    {
                        Removed = true;
                        // replacePostText true shows the "removed by you" text instead of the
                        // original body.
                        ContentTypeSetUp(true);
                    }
                    return;
                case FeedPostCommentCountMessageBusEvent commentUpdate:
                    Comments = commentUpdate.Count;
                    UpdateCommentsDisplay();
                    return;
            }
        }

        #endregion

        #region Private Methods
        private void Setup()
        {
            // Change notifications are held back while the whole initial state is assigned.
            using (SuppressChangeNotifications())
            {
                AttachedFiles = Content.AttachedFiles;
                AttachedImages = Content.AttachedImages;

                UpdateCommentsDisplay();

                // Youtube url or open graph url decoding for layout types
                if (!(AttachedFiles?.Count > 0 || AttachedImages?.Count > 0))
                {
                    // Check to see if the url is a Youtube url.
                    YoutubeUrl = UrlHelper.GetVideoUrl(Content.URLDecodedBody);

                    // Not a Youtube url
                    if (YoutubeUrl == null)
                    {
                        // Only reached when no YouTube link was found, so YouTube takes precedence
                        // and OpenGraphUrl stays null for YouTube posts.
                        OpenGraphUrl = UrlHelper.GetUrlFromText(Content.URLDecodedBody);
                    }
                }

                // This load runs asynchronously, so the callback can fire after ContentTypeSetUp
                // below has set LoadingOpenGraph. A post without an Open Graph URL, or one removed
                // in the meantime, leaves the current ContentType untouched.
                LoadOpenGraphCommand.ExecuteCommand(og =>
                {
                    // A removal between the start and the end of the load must not be overwritten
                    // by the link layout.
                    if (OpenGraphUrl == null || Removed)
                    {
                        return;
                    }

                    // A null result falls back to the plain text layout; a non-null result
                    // replaces the LoadingOpenGraph placeholder.
                    OpenGraphContent = og;

                    // So set the layout type to a standard feed text
                    if (OpenGraphContent == null)
                    {
                        ContentType = FeedPostContentType.Text;
                    }
                    else
                    {
                        ContentType = FeedPostContentType.OpenGraphContent;
                    }
                });

                UpdateLikesDisplay();
                // Runs last so the display uses the attachments, links and counts assigned above.
                ContentTypeSetUp();
            }
        }

        /// <summary>
        /// Checks states in a fixed priority: removed, then YouTube, then Open Graph, then files
        /// and images, then files only, then images only, then plain text. The first match wins,
        /// and the menu and visibility flags are then recomputed from it.
        /// </summary>
        private void ContentTypeSetUp(bool replacePostText = false)
        {
            FeedPostContentType contentType;
            if (Removed)
            {
                // At construction a post that is already removed keeps its body text; only
                // removals in this session pass true and get the replacement message.
                FeedText = replacePostText
                        ? AppResources.ThisPostWasRemovedByYou
                        : Content.URLDecodedBody;
                FeedTextNumberOfLines = 1;
                contentType = FeedPostContentType.Removed;
            }
            else if (YoutubeUrl != null)
            {
                contentType = FeedPostContentType.Youtube;

                // The YouTube layout shows the whole body trimmed, link included.
                var split = Content.URLDecodedBody;
                FeedText = split?.Trim();
                FeedTextNumberOfLines = 4;
            }
            else if (OpenGraphUrl != null)
            {
                // Until the load callback in Setup sets OpenGraphContent this yields
                // LoadingOpenGraph. Reruns after the load keep the loaded content, because
                // OpenGraphContent is then set.
                contentType = OpenGraphContent != null ? FeedPostContentType.OpenGraphContent : FeedPostContentType.LoadingOpenGraph;

                FeedText = Content.URLDecodedBody;
                FeedTextNumberOfLines = 4;
            }
            else if (HasFiles && HasImages)
            {
                contentType = FeedPostContentType.AttachedFilesAndImages;
                // With both kinds attached, the fallback text counts only the images.
                SetFeedTextForPostedImages();
            }
            else if (HasFiles)
            {
                contentType = FeedPostContentType.AttachedFiles;

                if (string.IsNullOrWhiteSpace(Content.URLDecodedBody))
                {
                    // An empty or whitespace body is replaced with a generated description. For
                    // example, 3 files give UploadedXFiles formatted with 3, and 1 file gives
                    // UploadedAFile.
                    FeedText = AttachedFiles.Count > 1
                        ? string.Format(AppResources.UploadedXFiles, AttachedFiles.Count)
                        : AppResources.UploadedAFile;
                }
                else
                {
                    FeedText = Content.URLDecodedBody;
                }
            }
            else if (HasImages)
            {
                contentType = FeedPostContentType.AttachedImages;
                SetFeedTextForPostedImages();
            }
            else
            {
                contentType = FeedPostContentType.Text;
                FeedText = Content.URLDecodedBody;
                FeedTextNumberOfLines = 4;
            }

            // The menu depends on Removed, so it is rebuilt on every layout change.
            UpdateExpandButtonMenu();

            // Feed text is hidden only when it is null or empty; whitespace-only text still counts
            // as visible.
            IsFeedTextVisible = !string.IsNullOrEmpty(FeedText);
            // Guests and removed posts get no like or comment bar.
            IsLikeAndCommentButtonLayoutVisible = IsLoggedIn && contentType != FeedPostContentType.Removed;

            // Assigned after the text and flags, so anything reacting to ContentType sees the rest
            // already updated.
            ContentType = contentType;
        }

        private void SetFeedTextForPostedImages()
        {
            // For example, 4 images with no body give PostedXImages formatted with 4, and a single
            // image gives PostedAnImage.
            if (string.IsNullOrWhiteSpace(Content.URLDecodedBody))
            {
                FeedText = AttachedImages.Count > 1
                    ? string.Format(AppResources.PostedXImages, AttachedImages.Count)
                    : AppResources.PostedAnImage;
            }
            else
            {
                FeedText = Content.URLDecodedBody;
            }
        }

        /// <summary>
        /// Recomputed whenever Comments changes, both at setup and from comment-count events.
        /// </summary>
        private void UpdateCommentsDisplay()
        {
            CommentsDisplay = StringHelper.CommentsString(Comments);
        }

        /// <summary>
        /// Recomputed after every change to Likes, including the optimistic toggle and its revert.
        /// </summary>
        private void UpdateLikesDisplay()
        {
            LikesDisplay = LikesStringHelper.GetShort(Likes);
        }

        private async Task<OpenGraphContent?> ParseOpenGraphContent()
        {
            // Returns null without any network call when the post is removed or has no Open Graph
            // link.
            return !Removed && OpenGraphUrl != null
                ? await Environment.OpenGraphLoader.AnalyzeUrl(OpenGraphUrl)
                : null;
        }

        private async Task RemovePost()
        {
            // A second request for an already removed post does nothing, so repeated taps cannot
            // send duplicate API calls.
            if (Removed)
                return;

            // The post is shown as removed before the API call, making removal appear immediate.
            Removed = true;
            ContentTypeSetUp(true);

            var success = false;
            // Page posts are archived rather than removed. Any other PostType leaves success
            // false, so the post is restored.
            switch (PostType)
            {
                case PostType.Profile:
                    success = await TorrarelApi.RemoveProfilePost(FeedPostId);
                    break;
                case PostType.Group:
                    success = await TorrarelApi.RemoveGroupPost(FeedPostId);
                    break;
                case PostType.Page:
                    success = await TorrarelApi.ArchivePagePost(FeedPostId);
                    break;
            }

            // A false result restores the post here; a thrown exception skips this and is restored
            // by the ThrownExceptions handler.
            if (!success)
            {
                Removed = false;
                ContentTypeSetUp();
            }
        }

        /// <summary>
        /// Menu rules: removed posts and guests get no items. An author or admin gets Remove only.
        /// When the signed-in user owns the timeline the post is on, they get Remove and Report.
        /// Anyone else who is signed in gets Report.
        /// </summary>
        private void UpdateExpandButtonMenu()
        {
            ExpandButtonItems.Clear();

            if (!Removed)
            {
                // if is page or group admin, can remove any post
                if (IsLoggedIn && (IsPostAuthor || _isGroupOrPostAdmin))
                {
                    ExpandButtonItems.Add(RemovePostMenuItem);
                }
                else
                {
                    if (IsLoggedIn)
                    {
                        var posterProfileId = TimelineOwner.ProfileId;
                        var currentUserProfileId = MappedViewModel<FeedPostDtoViewModel, FeedPostDTO>.Environment.OwnerUserId;

                        if (posterProfileId == currentUserProfileId)
                        {
                            ExpandButtonItems.Add(RemovePostMenuItem);
                            ExpandButtonItems.Add(ReportPostMenuItem);
                        }
                        else
                        {
                            ExpandButtonItems.Add(ReportPostMenuItem);
                        }
                    }
                }
            }

            // The expand button is hidden exactly when the rebuilt menu is empty.
            IsExpandButtonVisible = ExpandButtonItems.Count > 0;
        }

        private async Task ExpandButtonClicked()
        {
            // Shows the current menu items; each item runs its own command.
            await LangDialogService.ShowListDialog(ExpandButtonItems);
        }
        #endregion

        /// <summary>
        /// Guards ToggleLike against overlapping runs; a tap while a request is pending is dropped.
        /// </summary>
        private bool IsExecutingToggleLikeCommand { get; set; }

        #region Navigation Handling
        /// <summary>
        /// The like is applied optimistically and reverted in finally whenever the API does not
        /// report success. The revert covers a false result, a TorrarelApiException, and any other
        /// exception, which still propagates after finally. Example: 5 likes, not liked, becomes
        /// liked with 6, and on failure goes back to not liked with 5.
        /// </summary>
        private async Task ToggleLike()
        {
            if (IsExecutingToggleLikeCommand)
            {
                return;
            }

            IsExecutingToggleLikeCommand = true;

            var success = false;

            try
            {
                LikedByUser = !LikedByUser;
                // The prefix operator updates Likes and the result is assigned back to it, so the
                // count moves by exactly one in the direction of the new like state.
                Likes = LikedByUser ? ++Likes : --Likes;

                UpdateLikesDisplay();

                success = await TorrarelApi.UpdateLikeStatusAsync(FeedPostId, PostType, LikedByUser);
            }
            catch (TorrarelApiException e)
            {
                // Only a Forbidden response shows an error; other API failures are reverted
                // silently in finally.
                if (e.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await GlobalErrorHandler.ShowErrorAsync(e);
                }
            }
            finally
            {
                if (!success)
                {
                    LikedByUser = !LikedByUser;
                    Likes = LikedByUser ? ++Likes : --Likes;

                    UpdateLikesDisplay();
                }

                // Cleared in finally, so the guard is released even when the call throws.
                IsExecutingToggleLikeCommand = false;
            }
        }

        private void NavigateToPoster()
        {
            // Guests cannot open poster pages; the tap is ignored.
            if (DisplayPoster == null || !IsLoggedIn)
            {
                return;
            }

            // Page posters open page details; every other poster type opens a profile page.
            switch (DisplayPoster.Type)
            {
                case PosterType.Page:
                    NavigationService.NavigateTo(AppPage.PageDetails, new PageDetailsNavigationParameter()
                    {
                        PageId = DisplayPoster.Id
                    });
                    break;
                case PosterType.Profile:
                default:
                    NavigationService.NavigateTo(AppPage.Profile, new ProfileNavigationParameter()
                    {
                        ProfileId = DisplayPoster.Id,
                        DisplayName = DisplayPoster.DisplayName,
                        ImageUrl = DisplayPoster.ImageUrl
                    });
                    break;
            }

            // Marks the parent feed so its SuppressRefresh flag is set while the user is away.
            ParentFeedSuppressRefresh();
        }

        /// <summary>
        /// FeedId is used as the profile, group or page id according to PostType.
        /// </summary>
        private void NavigateToPostTimeLine()
        {
            if (DisplayPoster == null || !IsLoggedIn)
            {
                return;
            }

            // A PostType outside these three cases does not navigate, but SuppressRefresh is still
            // set below.
            switch (PostType)
            {
                case PostType.Profile:
                    NavigationService.NavigateTo(AppPage.Profile, new ProfileNavigationParameter()
                    {
                        ProfileId = FeedId,
                        ProfileViewState = ProfileViewState.Feed,
                        FromMainFeed = true
                    });
                    break;
                case PostType.Group:
                    NavigationService.NavigateTo(AppPage.GroupFeed, new GroupFeedNavigationParameter()
                    {
                        GroupId = FeedId,
                        GroupViewState = GroupDetailViewState.Posts,
                        FromMainFeed = true
                    });
                    break;
                case PostType.Page:
                    NavigationService.NavigateTo(AppPage.PageDetails, new PageDetailsNavigationParameter()
                    {
                        PageId = FeedId,
                        PageDetailViewState = PageDetailViewState.Posts,
                        FromMainFeed = true
                    });
                    break;
            }

            ParentFeedSuppressRefresh();
        }

        private void NavigateToReportPost()
        {
            // Profile posts and any unlisted type are reported as a plain Post.
            var reportType = AbuseReportType.Post;
            switch (PostType)
            {
                case PostType.Group:
                    reportType = AbuseReportType.GroupPost;
                    break;
                case PostType.Page:
                    reportType = AbuseReportType.PagePost;
                    break;
            }

            NavigationService.NavigateTo(AppPage.Report, new ReportNavigationParameter()
            {
                ReportId = FeedPostId,
                ReportType = reportType
            });
        }

        private void NavigateToUserProfile()
        {
            // A blocked user sees an error dialog instead of the poster's profile.
            if (CurrentUserIsBlocked)
            {
                DialogService.ShowError(AppResources.ThisUserIsBlocked);
                return;
            }

            // Opens the profile of Poster, not DisplayPoster as NavigateToPoster does, and does
            // not set SuppressRefresh.
            NavigationService.NavigateTo(AppPage.Profile, new ProfileNavigationParameter()
            {
                ProfileId = Poster.ProfileId,
                DisplayName = Poster.DisplayName,
                ImageUrl = Poster.ImageUrl,
            });
        }

        private void NavigateToViewPost()
        {
            // Removed posts and guests cannot open the post detail view.
            if (Removed)
            {
                return;
            }

            if (!IsLoggedIn)
            {
                return;
            }

            // Passes the read-only flag from construction and the current PreventCommenting value
            // on to the detail page.
            NavigationService.NavigateTo(AppPage.ViewPost,
                new PostNavigationParameter()
                {
                    Id = FeedPostId,
                    PostType = PostType,
                    IsReadOnly = _isReadOnly,
                    PreventCommenting = PreventCommenting,
                });

            ParentFeedSuppressRefresh();
        }

        private void NavigateToPostLikes()
        {
            // With no likes there is no list to show, so the tap does nothing.
            if (Likes == 0)
            {
                return;
            }

            NavigationService.NavigateTo(AppPage.Likes, new LikesNavigationParameter()
            {
                PostId = FeedPostId,
                PostType = PostType,
            });

            ParentFeedSuppressRefresh();
        }
        #endregion

        /// <summary>
        /// Builds one spoken summary from the same values the post displays; missing attachment
        /// lists count as zero.
        /// </summary>
        public string GetPostAccessibilityDescription()
        {
            int numberOfFilesAttached = AttachedFiles != null ? AttachedFiles.AsEnumerable().Count() : 0;
            int numberOfImagesAttached = AttachedImages != null ? AttachedImages.AsEnumerable().Count() : 0;

            var accessibilityDescription = PostDetailsHelper.GetAccessibilityDescription(
                DisplayPoster.DisplayName, FeedText, PostedOnTimeLineDisplay, TimestampDisplay, numberOfFilesAttached, numberOfImagesAttached,
                LikedByUser, Likes, Comments, IsLikeAndCommentButtonLayoutVisible
            );
            return accessibilityDescription;
        }

        /// <summary>
        /// Public so other code can set the flag too; without a parent it does nothing.
        /// </summary>
        public void ParentFeedSuppressRefresh()
        {
            if (parentViewModel != null)
            {
                parentViewModel.SuppressRefresh = true;
            }
        }
    }
}
