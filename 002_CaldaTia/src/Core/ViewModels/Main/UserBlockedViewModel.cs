/*
 * Sets up a screen that shows a localized blocked title in the toolbar and a back button, and
 * holds no other state or behaviour.
 */
namespace CaldaTia.Core.ViewModels.Main
{
    using CaldaTia.Core.Localisation;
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
            this.ToolBarTitle = Lang.Get(Strings.blocked_title);
            this.TopLeftButtonState = TopLeftButtonState.Back;
        }
    }
}
