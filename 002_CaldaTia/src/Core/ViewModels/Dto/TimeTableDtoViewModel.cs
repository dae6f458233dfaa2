using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Timetable;
using StudentEngage.Models.Timetable;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// One timetabled class. Times are the DTO's parsed (local) start and end; the first room names
    /// the location shown on the row.
    /// </summary>
    public class TimeTableDtoViewModel : ReactiveObject
    {
        public string SmsTimetableId { get; }
        public string EventName { get; }
        public string EventType { get; }
        public string EventDescription { get; }
        public string DayOfWeek { get; }
        public DateTime? StartDateTime { get; }
        public DateTime? EndDateTime { get; }

        public ObservableCollection<RoomDtoViewModel> Location { get; }
        public ObservableCollection<TimetableCourseDtoViewModel> Course { get; }
        public ObservableCollection<StaffDTO> Staff { get; }

        /// <summary>
        /// "09:00", or empty without a start time.
        /// </summary>
        public string ClassStartTimeString => StartDateTime.HasValue ? StartDateTime.Value.ToString("HH:mm") : string.Empty;

        public string ClassEndTimeString => EndDateTime.HasValue ? EndDateTime.Value.ToString("HH:mm") : string.Empty;

        /// <summary>
        /// The first room's name; empty when the class has no room.
        /// </summary>
        public string LocationName => Location.FirstOrDefault()?.Name ?? string.Empty;

        public bool IsLocationNameAvailable => !string.IsNullOrWhiteSpace(LocationName);

        /// <summary>
        /// The class as it came: a ReactiveObject serialises only its data members, so this is what a
        /// navigation parameter's JSON carries, under the constructor's parameter name.
        /// </summary>
        [DataMember(Name = "t")]
        private TimetableDTO Dto { get; }

        public TimeTableDtoViewModel(TimetableDTO t)
        {
            Dto = t;
            SmsTimetableId = t.SmsTimetableId;
            EventName = t.EventName;
            EventType = t.EventType;
            EventDescription = t.EventDescription;
            DayOfWeek = t.DayOfWeek;
            StartDateTime = t.ParsedStartDateTime;
            EndDateTime = t.ParsedEndDateTime;

            // Missing arrays become empty collections.
            Location = new ObservableCollection<RoomDtoViewModel>((t.Location ?? new RoomDTO[0]).Select(x => new RoomDtoViewModel(x)));
            Course = new ObservableCollection<TimetableCourseDtoViewModel>((t.Course ?? new TimetableCourseDTO[0]).Select(x => new TimetableCourseDtoViewModel(x)));
            Staff = new ObservableCollection<StaffDTO>(t.Staff ?? new StaffDTO[0]);
        }
    }
}
