using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages
{
    /// <summary>
    /// Screen for choosing a page's admins, with a back button and the users zero-state text.
    /// </summary>
    public class AddPageAdminsViewModel : ViewModelBase
    {
        #region Constructors

        public AddPageAdminsViewModel() 
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PageAdmins;           
        }

        #endregion

        #region Properties

        public override string EmptyViewTitle => AppResources.ZeroState_Users;

        #endregion
    }
}
