using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Messages
{
    /// <summary>
    /// Participant picker screen. It sets its localized title, back button and the texts shown when
    /// the list is empty.
    /// </summary>
    public class SelectMessageThreadParticipantsViewModel : ViewModelBase
    {
        #region Public Properties
        public override string EmptyViewTitle => AppResources.EmptyParticipantsHeading;
        public override string EmptyViewDescription => AppResources.EmptyParticipantsInformation;
        #endregion

        #region Constructor
        public SelectMessageThreadParticipantsViewModel()
        {
            ToolBarTitle = AppResources.AddParticipants;
            TopLeftButtonState = TopLeftButtonState.Back;
        }
        #endregion
    }
}
