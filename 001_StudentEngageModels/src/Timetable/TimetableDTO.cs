/*
 * Describes timetable data as camel-cased JSON. TimetablesDTO wraps an array of TimetableDTO and
 * keeps TimetableDaysReceived as a string; NoteDTO and TimetableCourseDTO are flat records of ids
 * and text.
 */
using Newtonsoft.Json;
using StudentEngage.Models.General;
using StudentEngage.Models.Dtos.Timetable;

namespace StudentEngage.Models.Timetable
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class NoteDTO
    {
        public string SmsNotesId { get; set; }
        public string Notes { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class TimetableCourseDTO
    {
        public string SmsCourseId { get; set; }
        public string SmsCourseCode { get; set; }
        public string CourseName { get; set; }
        public string CourseOccurrence { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class TimetablesDTO
    {
        public string TimetableDaysReceived { get; set; }
        public TimetableDTO[] Timetable { get; set; }
    }
}
