using CaldaTia.Localization.Resources;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Services.Events;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Groups;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.ViewModels.Events
{
    /// <summary>
    /// Toolbar screen for an event's attendee list, with a back button. The attendees come a page
    /// at a time from EventAttendeesService; a row opens the person's profile.
    /// </summary>
    public class EventAttendeesViewModel : PagedListViewModelBase<UserProfileSummaryDtoViewModel, UserProfileSummaryDTO>
    {
        private readonly EventAttendeesService _attendeesService = new EventAttendeesService();

        /// <summary>The event whose attendees are listed; set before the first load.</summary>
        public EventAttendeesListNavigationParameter NavigationParameter { get; set; }

        /// <summary>
        /// Title shown when the attendee list has no entries.
        /// </summary>
        public override string EmptyViewTitle => AppResources.NoAttendees;

        public EventAttendeesViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.Attendees;
            // The service fetches one more than it hands back, to know whether another page follows.
            NumberOfRows = _attendeesService.NumberOfItemsToFetch - 1;

            SetUpDynamicData(x => x.Id.ToString(), x => new UserProfileSummaryDtoViewModel(x));
        }

        protected override async Task<IEnumerable<UserProfileSummaryDTO>> GetItemsAsync(CancellationToken ct)
        {
            ResetPageNumber();
            return await LoadAttendees();
        }

        protected override async Task<IEnumerable<UserProfileSummaryDTO>> GetMoreItems(CancellationToken ct)
        {
            return await LoadAttendees();
        }

        private async Task<IEnumerable<UserProfileSummaryDTO>> LoadAttendees()
        {
            var result = await _attendeesService.GetViewableAttendees(NavigationParameter.EventId, PageNumber * NumberOfRows);
            SetupLoadMoreFromResult(result);
            return result.Items;
        }
    }
}
