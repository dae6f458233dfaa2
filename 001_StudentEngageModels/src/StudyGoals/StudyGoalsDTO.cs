/*
 * Describes study goals as camel-cased JSON. StudyGoalsDTO holds an array of StudyGoalDTO and one
 * link, and each goal gives its course id and name, a staff member, and nullable target and
 * completion dates.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;

namespace StudentEngage.Models.StudyGoals
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class StudyGoalDTO
    {
        public int SmsTaskId { get; set; }
        public string Name { get; set; }
        public string SmsCourseId { get; set; }
        public string CourseName { get; set; }
        public string Description { get; set; }
        public StaffDTO Staff { get; set; }
        public DateTime? ToBeMetByDateTime { get; set; }
        public DateTime? CompletedDateTime { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class StudyGoalsDTO
    {
        public StudyGoalDTO[] StudyGoals { get; set; }
        public ExternalLinkDTO Link { get; set; }
    }
}
