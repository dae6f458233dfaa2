using CaldaTia.Localization.Resources;
using CaldaTia.Core.ViewModels.Base;

namespace CaldaTia.Core.ViewModels.Events
{
    /// <summary>
    /// Toolbar screen for an event's attendee list, with a back button.
    /// </summary>
    public class EventAttendeesViewModel : ViewModelBase
    {
        /// <summary>
        /// Title shown when the attendee list has no entries.
        /// </summary>
        public override string EmptyViewTitle => AppResources.NoAttendees;

        public EventAttendeesViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.Attendees;
        }
    }
}
