/*
 * Short description of a course for lists, serialised with camel-case names. Unlike CourseDTO it
 * uses CourseId and CourseName and a typed date.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Property_Classes;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class CourseSummaryDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string CourseId { get; set; }
        public string CourseName { get; set; }
        public string CourseType { get; set; }
        public string CourseDepartment { get; set; }
        public string CourseCode { get; set; }
        public string QualificationType { get; set; }
        public string QualificationLevel { get; set; }
        /// <summary>
        /// Nullable, so a missing start date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public string Duration { get; set; }
        public LocationDTO Location { get; set; }
        #endregion
    }
}
