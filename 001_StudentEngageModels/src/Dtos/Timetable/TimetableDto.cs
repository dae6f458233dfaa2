using Newtonsoft.Json.Serialization;
using System;
using StudentEngage.Models.Dtos.General;
using Newtonsoft.Json;
using StudentEngage.Models.Extensions;
using StudentEngage.Models.Timetable;

namespace StudentEngage.Models.Dtos.Timetable
{
    /// <summary>
    /// Camel-case naming means StartDateTime is read and written as "startDateTime"; renaming a
    /// property changes its JSON key.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class TimetableDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsTimetableId { get; set; }
        public string EventName { get; set; }
        public string EventType { get; set; }
        public string EventDescription { get; set; }
        public string DayOfWeek { get; set; }
        /// <summary>
        /// Course, Location, Staff and Notes are arrays; a JSON key that is absent leaves them
        /// null, not empty.
        /// </summary>
        public TimetableCourseDTO[] Course { get; set; }
        public RoomDTO[] Location { get; set; }
        public StaffDTO[] Staff { get; set; }
        public NoteDTO[] Notes { get; set; }

        /// <summary>
        /// <see cref="StartDateTime"/> with an unspecified datetime kind replaced with <see cref="DateTimeKind.Local"/>.
        /// </summary>
        public DateTime? ParsedStartDateTime => StartDateTime.FixUnspecifiedTimeZone();
        /// <summary>
        /// <see cref="EndDateTime"/> with an unspecified datetime kind replaced with <see cref="DateTimeKind.Local"/>.
        /// </summary>
        public DateTime? ParsedEndDateTime => EndDateTime.FixUnspecifiedTimeZone();

        /// <summary>
        /// <para>Use ONLY for serialisation. Use <see cref="ParsedStartDateTime"/> for access.</para>
        /// </summary>
        public DateTime? StartDateTime { get; set; }
        /// <summary>
        /// <para>Use ONLY for serialisation. Use <see cref="ParsedEndDateTime"/> for access.</para>
        /// </summary>
        public DateTime? EndDateTime { get; set; }
        #endregion

    }
}
