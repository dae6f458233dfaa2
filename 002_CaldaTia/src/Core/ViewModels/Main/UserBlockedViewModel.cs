namespace CaldaTia.Core.ViewModels.Main
{
    using CaldaTia.Core.ViewModels.Base;
    using CaldaTia.Localization.Resources;

    /// <summary>
    /// User Blocked View Model
    /// </summary>
    public class UserBlockedViewModel : ViewModelBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UserBlockedViewModel()
        {
            // The title is fixed at construction; this screen only offers a way back.
            this.ToolBarTitle = AppResources.Blocked;
            this.TopLeftButtonState = TopLeftButtonState.Back;
        }
    }
}
