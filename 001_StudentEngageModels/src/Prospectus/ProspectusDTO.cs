/*
 * Describes prospectus courses and their fees as camel-cased JSON data. CourseDTO nests a link, a
 * location and an array of DueDateFeesDTO, which adds a nullable due date to FeesDTO.
 * ProspectusFeesDTO is a separate flat fee record with a numeric FeeValue, and CourseDTO does not
 * reference it.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;
using StudentEngage.Models.Dtos.Prospectus;

namespace StudentEngage.Models.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class CourseDTO
    {
        public string SmsCourseId { get; set; }
        public string SmsCourseCode { get; set; }
        public string ExternalCourseId { get; set; }
        public string PreferenceNumber { get; set; }
        /// <summary>
        /// IsPackage and PreferenceNumber are strings rather than bool or int, so the source text
        /// is kept without parsing.
        /// </summary>
        public string IsPackage { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Topic { get; set; }
        public string StartPeriod { get; set; }
        public string Duration { get; set; }
        public string QualificationName { get; set; }
        public string Requirements { get; set; }
        public ExternalLinkDTO CourseDetailsLink { get; set; }
        public LocationDTO Location { get; set; }
        public DueDateFeesDTO[] Fees { get; set; }

    }


    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class ProspectusFeesDTO
    {
        public string SmsFeesId { get; set; }
        public string FeeType { get; set; }
        public string FeeDescription { get; set; }
        public double FeeValue { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class DueDateFeesDTO : FeesDTO
    {
        public DateTime? DueDateTime { get; set; }
    }
}
