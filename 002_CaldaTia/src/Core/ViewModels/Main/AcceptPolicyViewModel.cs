/*
 * View model for the terms and conditions screen; its constructor only sets the localized toolbar
 * title and hides the top-left button.
 */
using StudentEngage.Models.Dtos.Authentication;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services.Authentication;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Main
{
    public class AcceptPolicyViewModel : ViewModelBase
    {
        #region Constructor
        public AcceptPolicyViewModel()
        {
            ToolBarTitle = AppResources.terms_and_conditions;
            TopLeftButtonState = TopLeftButtonState.None;
        }
        #endregion
    }
}
