using System;
using System.Linq;
using ReactiveUI;
using StudentEngage.Models.Dtos.Applications;
using CaldaTia.Core.Common;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// A key date of an application, or the header row of a day in the sectioned event list. A
    /// header carries only its day in StartTime and sorts before that day's events.
    /// </summary>
    public class EventDtoViewModel : ReactiveObject
    {
        public SectionedListItemType ItemType { get; }

        public string SmsEventId { get; }

        public string EventType { get; }

        /// <summary>
        /// The event type as the list row shows it; empty for a header row.
        /// </summary>
        public string EventTypeText => EventType ?? string.Empty;

        public DateTime? StartTime { get; }

        /// <summary>
        /// The time of day, for example "09:30"; empty when there is no start time.
        /// </summary>
        public string StartTimeText => StartTime.HasValue ? StartTime.Value.ToString("HH:mm") : string.Empty;

        public DynamicList<RequirementDtoViewModel, RequirementDTO> Requirements { get; }

        public DynamicList<SupportNeedRequirementDtoViewModel, SupportNeedRequirementDTO> SupportNeedRequirements { get; }

        public ILocationDtoViewModel Location { get; }

        public EventDtoViewModel(EventDTO e)
        {
            ItemType = SectionedListItemType.DataItem;
            SmsEventId = e.SmsEventId;
            EventType = e.EventType;
            StartTime = e.DateTime;
            Location = LocationDtoViewModel.Create(e.Location);

            // Both lists are always there; a missing list in the DTO gives an empty one.
            Requirements = new DynamicList<RequirementDtoViewModel, RequirementDTO>(x => new RequirementDtoViewModel(x));
            Requirements.ResetAndAddRange(e.Requirements?.ToList());
            SupportNeedRequirements = new DynamicList<SupportNeedRequirementDtoViewModel, SupportNeedRequirementDTO>(x => new SupportNeedRequirementDtoViewModel(x));
            SupportNeedRequirements.ResetAndAddRange(e.SupportNeedRequirements?.ToList());
        }

        /// <summary>
        /// The header of one day: StartTime is that day at midnight.
        /// </summary>
        public EventDtoViewModel(DateTime sectionDate)
        {
            ItemType = SectionedListItemType.SectionItem;
            StartTime = sectionDate.Date;
        }
    }
}
