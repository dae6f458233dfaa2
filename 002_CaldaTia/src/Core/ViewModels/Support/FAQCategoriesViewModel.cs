/*
 * Lists FAQ categories from the student support microservice, 20 rows per request. The paging base
 * calls GetItemsAsync for a fresh load, which clears NextLink, and GetMoreItems to continue. Both
 * go through LoadAsync, which stores the next link and passes the item count to SetupLoadMore.
 * IsBusy mirrors whether the load or refresh command is running, and choosing a category opens its
 * questions page.
 */
using System.Linq.Expressions;
using System.Web;

using DynamicData;

using ReactiveUI;

using StudentEngage.Models.Dtos.Collections;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;

using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Support
{
    public class FAQCategoriesViewModel : PagedListViewModelBase<FAQCategoryDtoViewModel, FaqCategoryDTO>
    {
        public string FAQsEmptyViewTitle => AppResources.ZeroStateFAQ;

        public FAQCategoriesViewModel()
        {
            this.ToolBarTitle = AppResources.FAQCategories;
            this.TopLeftButtonState = TopLeftButtonState.Back;

            this.NumberOfRows = 20;

            // Items are keyed by the string form of their Id and wrapped in
            // FAQCategoryDtoViewModel.
            this.SetUpDynamicData(
                x => x.Id.ToString(),
                y => new FAQCategoryDtoViewModel(y));

            // IsBusy is true while either command is executing and false only when both have
            // stopped.
            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting, x => x.RefreshCommand.IsExecuting, (a, b) => a || b)
            .Subscribe(x => this.IsBusy = x);
        }

        public void NavigateToFAQQuestionDetails(FAQCategoryDtoViewModel category)
        {
            // A null category is ignored, so no navigation happens.
            if (category is not null)
            {
                ViewModelBase.Environment.NavigationService.NavigateTo(AppPage.FAQuestions,
                    new FAQQuestionsNavigationParameter { Id = category.CategoryId, Name = category.DisplayName });
            }
        }

        protected override async Task<IEnumerable<FaqCategoryDTO>> GetItemsAsync(CancellationToken ct)
        {
            this.NextLink = null;

            return await this.LoadAsync();
        }

        protected override async Task<IEnumerable<FaqCategoryDTO>> GetMoreItems(CancellationToken ct)
        {
            return await this.LoadAsync();
        }

        private async Task<IEnumerable<FaqCategoryDTO>> LoadAsync()
        {
            var response = await AppEnvironment.Current.StudentSupportMicroservice.GetCategoriesAsync(this.NumberOfRows, this.NextLink);
            if (response != null)
            {
                // NextLink is overwritten only when the response carries one. It is URL-encoded
                // before it is passed back to GetCategoriesAsync.
                if (response.NextLink != null)
                {
                    this.NextLink = HttpUtility.UrlEncode(response.NextLink);
                }

                this.SetupLoadMore(response.Count);
                return response.Collection;
            }

            // A null response yields an empty list and skips SetupLoadMore.
            return new List<FaqCategoryDTO>();
        }
    }
}
