/*
 * Lists the FAQs of one category in pages of NumberOfRows (20) and navigates from them to a detail
 * page or to the enquiry page. GetItemsAsync clears NextLink to start from the first page,
 * GetMoreItems keeps it, and both fetch through LoadAsync. LoadAsync asks the student support
 * service for the category in NavigationParameter.Id, stores the encoded next-page link and passes
 * the result count to SetupLoadMore. IsBusy is true while either the load or the refresh command
 * runs. Once IsDataLoaded turns true, the toolbar shows the category name if any items arrived.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Support;

public class FAQQuestionsViewModel : PagedListViewModelBase<FAQQuestionsDtoViewModel, FaqDto>
{
    [Reactive] 
    public FAQQuestionsNavigationParameter NavigationParameter { get; set; }
    
    public string FAQsEmptyViewTitle =>
        AppResources.ZeroStateFAQ;
    
    public ReactiveCommand<Unit, Unit> NavigateToFAQDetailCommand { get; set; }
    public ReactiveCommand<Unit, Unit> NavigateToLogEnquiryCommand { get; set; }

    public FAQQuestionsViewModel()
    {
        NumberOfRows = 20;
        TopLeftButtonState = TopLeftButtonState.Back;

        // Items are keyed by their Id as a string and wrapped in FAQQuestionsDtoViewModel.
        SetUpDynamicData(x => x.Id.ToString(), y => new FAQQuestionsDtoViewModel(y));

        this.WhenAnyObservable(x => x.LoadCommand.IsExecuting, x => x.RefreshCommand.IsExecuting,
                (a, b) => a || b)
            .Subscribe(x => IsBusy = x);
        
        // WhenAnyValue also emits the current value (false) on subscription, so this handler runs
        // once before any load.
        this.WhenAnyValue(x => x.IsDataLoaded).Subscribe(loaded => ReturnFaqQuestionsDtoViewModelAsync(loaded));
        
        NavigateToFAQDetailCommand = CreateNavigationCommand(AppPage.FAQDetail);
        NavigateToLogEnquiryCommand = CreateNavigationCommand(AppPage.LogEnquiry);
    }
    
    private void ReturnFaqQuestionsDtoViewModelAsync(bool hasRun)
    {
        if (hasRun)
        {
            if (InternalItems.Count > 0)
            {
                // The title changes only when the loaded list has items, so an empty category
                // keeps the existing title.
                ToolBarTitle = NavigationParameter.Name;
            }

            NavigateToLogEnquiryCommand = CreateNavigationCommand(AppPage.LogEnquiry);
        }

        NavigateToFAQDetailCommand = CreateNavigationCommand(AppPage.FAQDetail);
    }

    public void NavigateToFAQDetails(FAQQuestionsDtoViewModel viewModel)
    {
        // A null selection is ignored.
        if (viewModel != null)
        {
            Environment.NavigationService.NavigateTo(AppPage.FAQDetail, new NavigationParameters.FAQDetailNavigationParameter
            {
                Data = viewModel.Data
            });
        }
    }

    protected override async Task<IEnumerable<FaqDto>> GetItemsAsync(CancellationToken ct)
    {
        NextLink = null;
        
        return await LoadAsync();
    }

    protected override async Task<IEnumerable<FaqDto>> GetMoreItems(CancellationToken ct)
    {
        return await LoadAsync();
    }
    
    private async Task<IEnumerable<FaqDto>> LoadAsync()
    {
        var id = NavigationParameter.Id.ToString();
        var searchResult = await AppEnvironment.Current.StudentSupportMicroservice.GetFaqsByCategoryAsync(id, NumberOfRows, NextLink);
        if (searchResult.NextLink != null)
        {
            // The link is encoded before it is stored, and the next LoadAsync passes it to the
            // service unchanged.
            NextLink = System.Web.HttpUtility.UrlEncode(searchResult.NextLink);
        
        }
        SetupLoadMore(searchResult.Count);

        return searchResult.Collection;        
    }
}
