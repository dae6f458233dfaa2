/*
 * Lists the current user's support enquiries twenty at a time and navigates either to one
 * enquiry's details or to the page for logging a new enquiry. Both the first load and load-more go
 * through LoadAsync: GetItemsAsync clears NextLink so the list restarts at the first page, while
 * GetMoreItems continues from the encoded link saved by the previous call. Items are keyed by
 * EnquiryId, and IsBusy follows the load and refresh commands.
 */
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;
using Splat;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using System.Web;
using System.Threading;
using StudentEngage.Models.Dtos.Collections;

namespace CaldaTia.Core.ViewModels.Support
{
    public class SupportEnquiriesViewModel : PagedListViewModelBase<SupportEnquiriesDtoViewModel, EnquiryDetailDto>
    {
        public ReactiveCommand<Unit, Unit> NavigateToLogEnquiryCommand { get; set; }

        public string EnquiriesEmptyViewTitle => AppResources.ZeroStateEnquiry;
        public string FloatingButtonText => AppResources.SubmitAnEnquiry;

        public SupportEnquiriesViewModel()
        {
            NumberOfRows = 20;
            ToolBarTitle = AppResources.Enquiries;
            TopLeftButtonState = TopLeftButtonState.Back;
            SetUpDynamicData(x => x.EnquiryId.ToString(), y => new SupportEnquiriesDtoViewModel(y));
            NavigateToLogEnquiryCommand = CreateNavigationCommand(AppPage.LogEnquiry);

            this
                .WhenAnyObservable(x => x.LoadCommand.IsExecuting, x => x.RefreshCommand.IsExecuting, (a, b) => a || b)
                .Subscribe(x => IsBusy = x);
        }

        /// <summary>
        /// Copies the tapped item's fields into a new EnquiryDetailDto and tags the chat type as a
        /// support hub enquiry, so the details page gets these values along with the navigation.
        /// </summary>
        public void NavigateToEnquiriesDetails(SupportEnquiriesDtoViewModel dto)
        {
            Environment.NavigationService.NavigateTo(AppPage.SupportEnquiryDetails,
                new EnquiryDetailNavigationParameter
                {
                    ChatType = ChatType.SupportHubEnquiry,
                    Data = new EnquiryDetailDto
                    {
                        EnquiryId = dto.EnquiryId,
                        EnquiryNumber = dto.EnquiryNumber,
                        Status = dto.Status,
                        LastModified = dto.LastModified,
                        EnquiryCategory = dto.EnquiryCategory,
                        CanMessage = dto.CanMessage
                    }
                });
        }

        protected override async Task<IEnumerable<EnquiryDetailDto>> GetItemsAsync(CancellationToken ct)
        {
            NextLink = null;
            return await LoadAsync();
        }

        protected override async Task<IEnumerable<EnquiryDetailDto>> GetMoreItems(CancellationToken ct)
        {
            return await LoadAsync();
        }

        private async Task<IEnumerable<EnquiryDetailDto>> LoadAsync()
        {
            var result = await AppEnvironment.Current.StudentSupportMicroservice.GetCurrentUserEnquiriesAsync(NumberOfRows, NextLink);

            // On a null response, NextLink and the load-more setup keep their earlier values.
            if (result != null)
            {
                if (result.NextLink != null)
                    NextLink = HttpUtility.UrlEncode(result.NextLink);

                SetupLoadMore(result.Count);
            }

            // A null response becomes an empty list, so callers never receive null.
            return result?.Collection.ToList() ?? new List<EnquiryDetailDto>();
        }
    }
}
