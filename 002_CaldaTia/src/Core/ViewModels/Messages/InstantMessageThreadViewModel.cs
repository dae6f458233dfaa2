/*
 * Message thread screen model that shows a back button and the empty-messages texts. Unlike the
 * details screen, it sets no toolbar title here.
 */
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Messages
{
    public class InstantMessageThreadViewModel : ViewModelBase
    {
        #region Public Properties
        public override string EmptyViewTitle => AppResources.EmptyMessagesHeading;
        public override string EmptyViewDescription => AppResources.EmptyMessagesInformation;
        #endregion

        #region Constructor
        public InstantMessageThreadViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
        }
        #endregion
    }
}
