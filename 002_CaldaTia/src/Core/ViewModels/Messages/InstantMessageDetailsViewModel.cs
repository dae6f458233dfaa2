/*
 * Message details screen model with a fixed, non-localized English toolbar title, a back button,
 * and the shared empty-messages heading and text for the empty view.
 */
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Messages
{
    public class InstantMessageDetailsViewModel : ViewModelBase
    {
        #region Public Properties
        public override string EmptyViewTitle => AppResources.EmptyMessagesHeading;
        public override string EmptyViewDescription => AppResources.EmptyMessagesInformation;
        #endregion

        #region Constructor
        public InstantMessageDetailsViewModel()
        {
            ToolBarTitle = "Message Details";
            TopLeftButtonState = TopLeftButtonState.Back;
        }
        #endregion
    }
}
