/*
 * Drives a page's detail screen, which has About and Posts tabs and a paged feed of that page's
 * posts. LoadItems fetches the page details together with one feed page from the v2 API.
 * MapDtoAsync then copies the page fields into reactive properties. When it sets MappingFinished
 * to true, the top-right menu is rebuilt from the ownership and role flags it has just loaded.
 * ViewState and IsMyPage together choose the floating button, and the like, contact, website,
 * load-more and refresh commands share one IsBusy flag.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Pages;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Feed;
using CaldaTia.Core.ViewModels.Profile;
using CaldaTia.Environment;
using CaldaTia.Network;
using CaldaTia.Localization.Resources;
using System.Diagnostics.CodeAnalysis;

namespace CaldaTia.Core.ViewModels.Pages;

public class PageDetailViewModel : FeedViewModelBase
{
    /// <summary>
    /// Request code passed to NavigateToWithResult when the edit screen is opened, so that screen's
    /// result can be told apart from others.
    /// </summary>
    public int PageSettingsRequestCode = 1;

    [Reactive] public PageDetailViewState ViewState { get; set; }

    [Reactive] public bool FromMainFeed { get; set; }

    [Reactive] public int PageId { get; set; }
    [Reactive] public string PageName { get; set; }
    [Reactive] public string ImageUrl { get; set; }
    [Reactive] public bool IsMyPage { get; set; }
    [Reactive] public bool IsPageReadOnly { get; set; }
    [Reactive] public bool IsLikedPage { get; set; }
    /// <summary>
    /// Nullable: the follower arithmetic in LikeOrUnLikePage keeps a null count null (null + 1 is
    /// null), so an unknown count stays unknown.
    /// </summary>
    [Reactive] public int? NumberOfFollowers { get; set; }

    [Reactive] public bool IsPageFollowersViewVisible { get; set; }

    [Reactive] public string Information { get; set; }
    [Reactive] public bool IsInformationAvailable { get; set; }

    [Reactive] public string Website { get; set; }
    [Reactive] public string WebsiteName { get; set; }
    [Reactive] public bool IsWebsiteAvailable { get; set; }

    [Reactive] public string Location { get; set; }
    [Reactive] public bool IsLocationAvailable { get; set; }

    [Reactive] public double? Latitude { get; set; }
    [Reactive] public double? Longitude { get; set; }

    [Reactive] public string OpeningHours { get; set; }
    [Reactive] public bool IsOpeningHoursAvailable { get; set; }

    [Reactive] public FloatingActionButtonState ActionButtonState { get; set; }

    [Reactive] public bool ShowTopView { get; set; }

    [Reactive] public bool IsMessagePagesVisible { get; set; }
    [Reactive] public bool IsLikePagesVisible { get; set; }

    [Reactive] public string Address { get; set; }

    /// <summary>
    /// Set to false at the start of MapDtoAsync and to true at its end. The true value is what
    /// rebuilds TopRightMenuItems.
    /// </summary>
    [Reactive] public bool MappingFinished { get; set; }

    public override string EmptyViewTitle => AppResources.NoPosts;

    protected override PostType? PostType => StudentEngage.Models.PostType.Page;

    public ReactiveCommand<Unit, Unit> NavigateToPageMoreCommand { get; set; }
    public ReactiveCommand<Unit, Unit> NavigateToPageLikesCommand { get; set; }
    public ReactiveCommand<Unit, Unit> LikeOrUnLikePageCommand { get; set; }
    public ReactiveCommand<Unit, Unit> NavigateToContactAdminsCommand { get; set; }
    public ReactiveCommand<Unit, Unit> NavigateToWebsiteCommand { get; }
    public ReactiveCommand<Unit, Unit> NavigateToReportPageCommand { get; }

    /// <summary>
    /// Empty until the first mapping finishes, then rebuilt by AddMenuItem and shown by
    /// TopRightMenuButtonClicked.
    /// </summary>
    public List<ReactiveMenuItem> TopRightMenuItems = new();

    public PageDetailViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.Page;

        NavigateToPageMoreCommand = ReactiveCommand.CreateFromTask(TopRightMenuButtonClicked);
        NavigateToPageLikesCommand = ReactiveCommand.Create(NavigateToPageLikes);
        LikeOrUnLikePageCommand = CheckedCommand.CreateFromTask(LikeOrUnLikePage);
        NavigateToContactAdminsCommand = CheckedCommand.CreateFromTask(NavigateToContactPageAdmins);
        NavigateToWebsiteCommand = CheckedCommand.CreateFromTask(() => NavigationService.OpenExternalContentAsync(Website));
        NavigateToReportPageCommand = CheckedCommand.Create(NavigateToReportPage);
        // Any state other than About switches to About; only About switches to Posts.
        SwitchTabCommand = CheckedCommand.Create(() =>
        {
            ViewState = ViewState == PageDetailViewState.About ? PageDetailViewState.Posts : PageDetailViewState.About;
        });

        // Combines the latest IsExecuting value of five commands, so IsBusy is true while any of
        // them runs. The menu and report commands are not part of it.
        this.WhenAnyObservable(
            x => x.LikeOrUnLikePageCommand.IsExecuting,
            x => x.NavigateToContactAdminsCommand.IsExecuting,
            x => x.NavigateToWebsiteCommand.IsExecuting,
            x => x.LoadMoreCommand.IsExecuting,
            x => x.RefreshCommand.IsExecuting,
            (a, b, c, d, e) => a || b || c || d || e)
            .Subscribe(x => IsBusy = x);

        // Fires on either change, so the button is worked out again when ownership arrives. The
        // IsMyPage value is discarded because HandleViewStateChange reads the property itself.
        this.WhenAnyValue(v => v.ViewState, v => v.IsMyPage, (viewState, _) => viewState).Subscribe(HandleViewStateChange);

        // WhereTrue drops the initial false and the reset at the start of each mapping, so the
        // menu is rebuilt once per completed load.
        this.WhenAnyValue(v => v.MappingFinished)
            .WhereTrue()
            .Subscribe(AddMenuItem);
    }

    /// <summary>
    /// The floating button appears only on the Posts tab and only for the page owner. It is hidden
    /// on About regardless of ownership, and worked out again once IsMyPage is loaded.
    /// </summary>
    void HandleViewStateChange(PageDetailViewState viewState)
    {
        switch (viewState)
        {
            case PageDetailViewState.About:
                ActionButtonState = FloatingActionButtonState.Hidden;
                break;

            case PageDetailViewState.Posts:
                ActionButtonState = IsMyPage ? FloatingActionButtonState.Add : FloatingActionButtonState.Hidden;
                break;
        }
    }

    private async Task TopRightMenuButtonClicked()
    {
        // Shows TopRightMenuItems as a list with an empty title; each item runs its own command.
        await LangDialogService.ShowListDialog(TopRightMenuItems, "");
    }

    private void AddMenuItem(bool mappingFinished)
    {
        // Cleared first so that a refresh, which maps again, does not duplicate entries.
        TopRightMenuItems.Clear();
        // Owners get settings, likes and delete; non-owners get Send message only if messaging is
        // visible; Report is appended in every case. Example: an owner sees 4 items, and a
        // non-owner without messaging sees only Report.
        if (IsMyPage)
        {
            TopRightMenuItems.Add(new()
            {
                DisplayTextResourceString = AppResources.PageSettings,
                Command = ReactiveCommand.Create(NavigateToEditPage)
            });
            TopRightMenuItems.Add(new()
            {
                DisplayTextResourceString = AppResources.PageLikes,
                Command = NavigateToPageLikesCommand
            });

            TopRightMenuItems.Add(new()
            {
                DisplayTextResourceString = AppResources.DeletePage,
                Command = ReactiveCommand.CreateFromTask(DeletePage)
            });
        }
        else if (IsMessagePagesVisible)
        {
            TopRightMenuItems.Add(new()
            {
                DisplayTextResourceString = AppResources.SendMessage,
                Command = NavigateToContactAdminsCommand
            });
        }

        TopRightMenuItems.Add(new()
        {
            DisplayTextResourceString = AppResources.Report,
            Command = NavigateToReportPageCommand
        });
    }

    /// <summary>
    /// Sets PageId, which LoadItems uses. Setting ViewState here also triggers
    /// HandleViewStateChange.
    /// </summary>
    public void ReadNavigationParameter(INavigationParameterStore store)
    {
        var parameter = store.Get<PageDetailsNavigationParameter>();
        PageId = parameter.PageId;
        ViewState = parameter.PageDetailViewState;
        FromMainFeed = parameter.FromMainFeed;
    }

    public void NavigateToEditPage()
    {
        NavigationService.NavigateToWithResult(
            AppPage.UpdatePage,
            PageSettingsRequestCode,
            new UpdatePageNavigationParameter
            {
                PageId = PageId
            }
            );
    }

    public void NavigateToPageLikes()
    {
        // The likes screen receives the page id through its PostId field.
        NavigationService.NavigateTo(AppPage.PageLikes,
            new LikesNavigationParameter { PostId = PageId });
    }

    private async Task DeletePage()
    {
        var result = await LangDialogService.Show(AppResources.DeletePage,
            AppResources.DeleteAlertMessage,
            AppResources.Yes,
            AppResources.No);

        // Only a Positive answer archives. ArchivePage is async void and is not awaited, so this
        // command completes before the archive call returns.
        if (result == DialogResult.Positive)
        {
            ArchivePage();
        }
    }

    private void NavigateToReportPage()
    {
        NavigationService.NavigateTo(AppPage.Report, new ReportNavigationParameter
        {
            ReportId = PageId,
            ReportType = AbuseReportType.Page
        });
    }

    private async void ArchivePage()
    {
        var response = await TorrarelApi.ArchivePage(PageId);

        if (response)
        {
            // The user leaves the deleted page for their own pages only when the archive call reports success.
            NavigationService.FinishCurrentAppPage();
            // Closes this screen first, then opens the Pages list on the Yours tab with
            // UserOwnsPages set.
            NavigationService.NavigateTo(AppPage.Pages, new PagesNavigationParameter { SelectedTab = Home.PagesTab.Yours, UserOwnsPages = true });
        }
    }

    private async Task LikeOrUnLikePage()
    {
        // Built before the toggle so both branches share the same metadata for their analytics
        // event.
        var analyticsMetaData = new Dictionary<string, string> { { AppConstants.AnalyticsPageID, PageId.ToString() } };
        // Flips the state before the call; a false response flips it back. Example: unliked with
        // 10 followers becomes liked; on success the count goes to 11, and on failure it returns
        // to unliked with 10.
        IsLikedPage = !IsLikedPage;
        if (IsLikedPage)
        {
            var response = await TorrarelApi.LikePage(PageId);

            if (!response)
                IsLikedPage = !IsLikedPage;
            else
            {
                NumberOfFollowers = NumberOfFollowers + 1;
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsLikedAPage, analyticsMetaData);
            }
        }
        else
        {
            var response = await TorrarelApi.UnLikePage(PageId);
            if (!response)
                IsLikedPage = !IsLikedPage;
            else
            {
                NumberOfFollowers = NumberOfFollowers - 1;
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsUnlikedAPage, analyticsMetaData);
            }
        }
    }

    private async Task NavigateToContactPageAdmins()
    {
        var newThread = await TorrarelApi.GetPageAdminsThread(PageId);

        // With no thread returned, nothing happens; otherwise the thread id is passed as a string
        // to the instant message screen.
        if (newThread == null) return;

        var threadId = newThread?.ThreadId ?? -1;

        NavigationService.NavigateTo(AppPage.InstantMessageThread, new ChatThreadParameter
        {
            ChatType = ChatType.InstantMessage,
            ThreadId = threadId.ToString()
        });
    }

    /// <summary>
    /// Opens the post publisher for this page. HandleViewStateChange shows the button only to
    /// owners on the Posts tab.
    /// </summary>
    protected override async Task ActionButtonClicked()
    {
        NavigationService.NavigateTo(AppPage.PagePostPublish, new PagePostPublishNavigationParameter
        {
            PageId = PageId
        });

    }

    protected override async Task<List<FeedPostDTO>> LoadItems()
    {
        PageInfoDTO page = null;

        try
        {
            // PageNumber and NumberOfRows come from the base class; SetupLoadMore receives the
            // number of posts returned, or 0 when there are none.
            page = await TorrarelApiV2.GetPageDetails(PageId, PageNumber, NumberOfRows);
            await MapDtoAsync(page);
            SetupLoadMore(page?.Feed?.Count ?? 0);
        }
        catch (TorrarelApiException ex)
        {
            // Forbidden aborts the unit of work through navigation. Any other TorrarelApiException
            // is swallowed and yields an empty list, while other exception types propagate.
            if (ex.Response?.ResponseCode == ResponseStatusCode.Forbidden)
            {
                await NavigationService.AbortUnitOfWork(ex);
            }
        }

        // An empty list is returned when the call failed or the page had no feed.
        return page?.Feed ?? new();
    }

    private async Task MapDtoAsync(PageInfoDTO page)
    {
        if (page is null)
            return;

        // Resetting to false makes the true at the end a real change, so the menu subscription
        // fires on every load and not only the first.
        MappingFinished = false;

        FeedName = PageName = page.PageName;
        ImageUrl = page.ImageUrl;
        IsMyPage = page.IsMyPage;
        IsPageReadOnly = page.ReadOnly;
        // The base class IsReadOnly mirrors the page's read-only flag.
        IsReadOnly = IsPageReadOnly;

        IsGroupOrPostAdmin = IsMyPage;
        // Owners never see like or message actions; for everyone else UserRoleHelper decides.
        IsLikePagesVisible = !page.IsMyPage && UserRoleHelper.IsLikePagesVisible;
        IsMessagePagesVisible = !page.IsMyPage && UserRoleHelper.IsMessagePagesVisible;
        IsLikedPage = page.IsLiked;
        Information = page.Information;
        OpeningHours = page.OpeningHours;
        Website = page.Website;
        // Falls back to the URL when the display name is blank. Example: WebsiteName "  " and
        // Website "x.org" give "x.org".
        WebsiteName = !string.IsNullOrWhiteSpace(page.WebsiteName) ? page.WebsiteName : page.Website;
        Location = page.Location;
        Address = page.Address;
        IsInformationAvailable = !string.IsNullOrWhiteSpace(Information);
        IsOpeningHoursAvailable = !string.IsNullOrWhiteSpace(OpeningHours);
        IsWebsiteAvailable = !string.IsNullOrWhiteSpace(Website);
        IsLocationAvailable = !string.IsNullOrWhiteSpace(Location);

        // The top section shows if at least one of the four texts has non-whitespace content.
        ShowTopView = IsInformationAvailable || IsOpeningHoursAvailable || IsWebsiteAvailable || IsLocationAvailable;

        // Awaited before the follower count and MappingFinished are set, so the menu rebuild waits
        // for the address lookup.
        await SetMapLocationAsync(page.Address);

        NumberOfFollowers = page.NumLikes;
        MappingFinished = true;
    }

    async Task SetMapLocationAsync(string address)
    {
        // Looked up by address alone, with no known coordinates; the result's latitude and
        // longitude replace the previous values.
        var coordinates = await MapLocationHelper.GetLocationForMapAsync(
            latitude: null,
            longitude: null,
            address: address);

        Latitude = coordinates.Latitude;
        Longitude = coordinates.Longitude;
    }

    /// <summary>
    /// Back from the main feed clears FromMainFeed and returns true at once. Otherwise Posts
    /// switches to About and returns false, so a second back press on About returns true.
    /// </summary>
    public override async Task<bool> GoBack()
    {
        if (FromMainFeed)
        {
            FromMainFeed = false;
            return true;
        }
        else if (ViewState == PageDetailViewState.Posts)
        {
            ViewState = PageDetailViewState.About;
            return false;
        }
        else
            return true;
    }

    public string PageDetailsTitleLabel => AppResources.PageDetails;
    /// <summary>
    /// Chooses the followed or unfollowed accessibility label from the current IsLikedPage.
    /// </summary>
    public string LikePageViewButtonLabel => IsLikedPage ? AppResources.PageIsFollowedButtonAccessibilityLabel : AppResources.PageIsUnfollowedButtonAccessibilityLabel;
}
