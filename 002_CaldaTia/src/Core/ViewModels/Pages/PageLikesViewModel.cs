/*
 * Pages through the users who liked a post, wrapping each summary DTO in a row view model. The
 * post Id comes from the navigation parameter, which must be read before the first load. The first
 * load and load-more both run the same fetch. On iOS, each fetch also collects the users' image
 * file names.
 */
using Microsoft.Maui.Devices;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Pages.PageLikes;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages;

public class PageLikesViewModel : PagedListViewModelBase<UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
{
    /// <summary>
    /// Each read of this property builds a new PageLikesService instance.
    /// </summary>
    private IPageLikesService PageLikesService => new PageLikesService();

    public LikesNavigationParameter NavigationParameter { get; private set; }

    public override string EmptyViewTitle => AppResources.ZeroState_Likes ;
    public List<KeyValuePair<int,string>> _userImageFileNames = new();

    public PageLikesViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.LikesTitle;
        NumberOfRows = PageLikesService.NumberOfItemsToFetch;

        // Rows are keyed by the user's Id as a string, and each DTO is wrapped in
        // UserProfileSummaryDtoViewModel.
        this.SetUpDynamicData(x => x.Id.ToString(), x => new UserProfileSummaryDtoViewModel(x));
    }

    public void ReadNavigationParameter(INavigationParameterStore parameterStore)
    {
        NavigationParameter = parameterStore.Get<LikesNavigationParameter>();
    }

    protected override async Task<IEnumerable<UserProfileSummaryDTO>> GetItemsAsync(CancellationToken ct)
    {
        return await LoadWhoLikedPage();
    }

    protected override async Task<IEnumerable<UserProfileSummaryDTO>> GetMoreItems(CancellationToken ct)
    {
        return await LoadWhoLikedPage();
    }

    private async Task<IEnumerable<UserProfileSummaryDTO>> LoadWhoLikedPage()
    {
        // The request asks for every item up to the current page. For example, 20 items per fetch
        // on page 3 passes 60.
        var lastTake = PageLikesService.NumberOfItemsToFetch * PageNumber;
        var result = await PageLikesService.GetPageLikes(NavigationParameter.PostId,lastTake);
        // A null result becomes an empty one, so the load-more setup and the return see no items
        // instead of null.
        result = result ?? new ProgressivelyLoaded<UserProfileSummaryDTO>();

        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            // Names are appended on every load and never replaced here.
            _userImageFileNames.AddRange(await TorrarelImageHelper.FetchUserImageFilesAsync(result.Items));
        }

        this.SetupLoadMoreFromResult(result);

        return result.Items;
    }
}
