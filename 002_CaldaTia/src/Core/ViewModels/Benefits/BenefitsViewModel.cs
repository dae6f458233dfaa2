/*
 * Lists benefit previews page by page and opens the details page for the one selected. Items are
 * keyed by their ID as a string and wrapped in ApiBenefitPreviewViewModel. A refresh resets the
 * page number before loading. Loading more reuses the current page number. Both paths call Load,
 * which requests PageNumber and NumberOfRows and passes the returned count to SetupLoadMore.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Benefits;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Benefits
{
    public class BenefitsViewModel : PagedListViewModelBase<ApiBenefitPreviewViewModel, ApiBenefitPreviewDTO>
    {
        public override string EmptyViewTitle => AppResources.NoBenefitsFound;
        
        public BenefitsViewModel()
        {
            SetUpDynamicData(x => x.ID.ToString(), y => new ApiBenefitPreviewViewModel(y));
            
            IsSearchIconVisible = UserRoleHelper.IsBenefitsVisible;
            SearchType = SearchType.Benefit;
            
            ToolBarTitle = AppResources.Benefits;
            TopLeftButtonState = TopLeftButtonState.Back;
            
            // Each request asks the API for 100 benefits.
            NumberOfRows = 100;

            // Each non-null selection navigates to BenefitDetails with only the selected benefit's
            // ID; the details page then fetches the full benefit itself.
            this.WhenAnyValue(x => x.SelectedBenefit)
                .WhereNotNull()
                .Subscribe(e => { NavigationService.NavigateTo(AppPage.BenefitDetails, new BenefitDetailsNavigationParameter { BenefitId = e.ID }); });
        }

        [Reactive]
        public ApiBenefitPreviewViewModel SelectedBenefit { get; set; }

        protected override async Task<IEnumerable<ApiBenefitPreviewDTO>> GetItemsAsync(CancellationToken ct)
        {
            // Resetting first makes a refresh start from the first page again, rather than
            // continuing from wherever a load-more left off.
            ResetPageNumber();
            return await Load();
        }

        protected override async Task<IEnumerable<ApiBenefitPreviewDTO>> GetMoreItems(CancellationToken ct)
        {
            return await Load();
        }

        private async Task<IEnumerable<ApiBenefitPreviewDTO>> Load()
        {
            var result = await TorrarelApiV2.GetBenefits(PageNumber, NumberOfRows);
            // The number of items actually returned is passed on, so later paging can react to a
            // short page.
            SetupLoadMore(result.Count);
            return result;
        }
    }
}
