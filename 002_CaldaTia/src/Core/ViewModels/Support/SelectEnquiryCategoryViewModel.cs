/*
 * Shows enquiry categories fetched from the student support microservice, lets the user mark one,
 * and hands the chosen category's id and label back to the calling page. Loaded EnquiryDto records
 * are wrapped as LogEnquiryDtoViewModel items keyed by category id. A previous choice read by
 * ReadNavigationParameter is matched by id against the items once IsDataLoaded turns true, so that
 * parameter must be read before loading completes for the old choice to show as marked. Submit
 * reads SelectedEnquiryCategory, so a category must be set before it runs.
 */
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using Splat;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive;
using System.Threading.Tasks;
using CaldaTia.Core.Extensions;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Web;

namespace CaldaTia.Core.ViewModels.Support
{
    public class SelectEnquiryCategoryViewModel : PagedListViewModelBase<LogEnquiryDtoViewModel, EnquiryDto>
    {
        [Reactive]
        public bool IsDoneVisible { get; private set; }

        [Reactive]
        public LogEnquiryDtoViewModel SelectedEnquiryCategory { get; set; }
        public int SelectedItemIndex { get; set; }

        public ReactiveCommand<int, Unit> SelectListItemCommand { get; set; }
        public ReactiveCommand<Unit, Unit> SubmitCommand { get; set; }

        public SelectEnquiryCategoryViewModel()
        {
            // Items are keyed by the category id as a string, and each EnquiryDto is wrapped in
            // its own LogEnquiryDtoViewModel.
            SetUpDynamicData(x => x.EnquiryCategoryId.ToString(), x => new LogEnquiryDtoViewModel(x));

            ToolBarTitle = AppResources.SelectACategory;
            TopLeftButtonState = TopLeftButtonState.Back;
            // Each service call asks for up to 500 categories.
            NumberOfRows = 500;
            SearchDisabled = true;

            // IsBusy stays true while either the load or the refresh command is running.
            this
                .WhenAnyObservable(x => x.LoadCommand.IsExecuting, x => x.RefreshCommand.IsExecuting, (a, b) => a || b)
                .Subscribe(x => IsBusy = x);

            this
                .WhenAnyValue(x => x.IsDataLoaded)
                .WhereTrue()
                .Subscribe(loaded =>
                {
                    // SelectedEnquiryCategory can still be null here, so the null-conditional
                    // access makes the id comparison run against null instead of throwing.
                    var selectedItem = Items.FirstOrDefault(x => x.EnquiryCategoryId == SelectedEnquiryCategory?.EnquiryCategoryId);

                    if (selectedItem != null)
                    {
                       selectedItem.IsSelected = true;
                    }
                  
                    // With no match, selectedItem is null and IndexOf gives -1.
                    SelectedItemIndex = Items.IndexOf(selectedItem);
                });

            SelectListItemCommand = ReactiveCommand.Create<int, Unit>(SelectListItem);
            SubmitCommand = ReactiveCommand.Create(Submit);

        }

        private void Submit()
        {
            Environment.NavigationService.SetResultAndFinish(AppPage.SelectEnquiryCategory, new SelectEnquiryCategoryNavigationParameter
            {
                EnquiryCategoryId = SelectedEnquiryCategory.EnquiryCategoryId,
                Label = SelectedEnquiryCategory.Label
            });
        }

        /// <summary>
        /// Every item is cleared before the toggle, so the tapped item always ends up selected and
        /// IsDoneVisible becomes true; an index equal to or above Count does nothing.
        /// </summary>
        private Unit SelectListItem(int selectedIndex)
        {
            if (Items.Count > selectedIndex)
            {
                ///Resetting Items
                foreach (var cat in Items)
                {
                    cat.IsSelected = false;
                }

                Items[selectedIndex].IsSelected = !Items[selectedIndex].IsSelected;
                IsDoneVisible = Items.Any(x => x.IsSelected);
                SelectedEnquiryCategory = Items[selectedIndex];
            }

            return Unit.Default;
        }


        protected override async Task<IEnumerable<EnquiryDto>> GetItemsAsync(CancellationToken ct)
        {
            // Clearing NextLink makes a first load or refresh start again from the first page.
            NextLink = null;
            return await LoadAsync();
        }

        protected override async Task<IEnumerable<EnquiryDto>> GetMoreItems(CancellationToken ct)
        {
            return await LoadAsync();
        }

        private async Task<IEnumerable<EnquiryDto>> LoadAsync()
        {
            var result = await AppEnvironment.Current.StudentSupportMicroservice.GetEnquiryCategoriesAsync(NumberOfRows, NextLink);

            if (result == null)
            {
                // A null response shows the Done button and yields an empty page.
                IsDoneVisible = true;
                return new List<EnquiryDto>();
            }

            // The link is URL-encoded here and passed back to the service on the next call; a null
            // link leaves the previous value in place.
            if (result.NextLink != null)
                NextLink = HttpUtility.UrlEncode(result.NextLink);

            SetupLoadMore(result.Count);

            return result.Collection;
        }

        /// <summary>
        /// Only the id and label are known at this point, and that is enough for the id match made
        /// once the items load.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var navParam = store.Get<SelectEnquiryCategoryNavigationParameter>();

            var enquiryDto = new EnquiryDto
            {
                Label = navParam.Label,
                EnquiryCategoryId = navParam.EnquiryCategoryId
            };

            SelectedEnquiryCategory = new LogEnquiryDtoViewModel(enquiryDto);
        }

        /// <summary>
        /// Repeats the id match made on IsDataLoaded, but without the null check on
        /// SelectedEnquiryCategory and without updating SelectedItemIndex.
        /// </summary>
        public void DefaultSelectedItem()
        {
            var selectedItem = Items.FirstOrDefault(x => x.EnquiryCategoryId == SelectedEnquiryCategory.EnquiryCategoryId);

            if (selectedItem != null)
            {
                selectedItem.IsSelected = true;
            }
        }
    }
}
