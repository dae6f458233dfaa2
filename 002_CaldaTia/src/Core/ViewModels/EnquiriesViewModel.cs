/*
 * Shows the user's SMS enquiries. The base class fetches items through GetItemsAsync, keys them by
 * SmsEnquiryId and wraps each one in an EnquiryDtoViewModel. Loading starts as soon as the view
 * model is built, and IsBusy is true while a load or a refresh runs.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Enquiries;
using StudentEngage.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    public class EnquiriesViewModel : LoadableListViewModelBase<EnquiryDtoViewModel, EnquiryDTO>
    {
        #region Constructor
        public EnquiriesViewModel()
        {
            ToolBarTitle = AppResources.Enquiries;
            TopLeftButtonState = TopLeftButtonState.Back;

            SetUpDynamicData(x => x.SmsEnquiryId, y => new EnquiryDtoViewModel(y));

            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting, 
                                   x => x.RefreshCommand.IsExecuting, 
                                   (a, b) => a || b)
                .Subscribe(x => IsBusy = x);
            // The IsBusy subscription is already set up here, so this first load is shown as busy.
            ExecuteLoadCommand();
        }
        #endregion

        #region Public Methods
        public void ShowEnquiry(EnquiryDtoViewModel enquiry)
        {
            // An enquiry without a Link does nothing when chosen; otherwise its link command gets
            // the description.
            if (enquiry.Link != null)
            {
                enquiry.Link.NavigateToLinkCommand.ExecuteCommand(enquiry.Description);
            }
        }
        #endregion

        #region Overriden Methods
        protected override async Task<IEnumerable<EnquiryDTO>> GetItemsAsync(CancellationToken ct)
        {
            var shell = new EnquiriesDTO();
            var enquiries = await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask<EnquiriesDTO>(shell, "enquiries", true);

            // A null response or a null Enquiries array becomes an empty list, so the base class
            // never receives null.
            return enquiries?.Enquiries ?? new EnquiryDTO[0];
        }
        #endregion

    }
}
