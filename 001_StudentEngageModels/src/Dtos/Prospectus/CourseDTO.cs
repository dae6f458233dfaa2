/*
 * Public shape of one course, serialised with camel-case names, so SmsCourseId is written as
 * smsCourseId. CourseInternalDTO.AsCourseDTO builds it.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class CourseDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsCourseId { get; set; }
        public string SmsCourseCode { get; set; }
        public string ExternalCourseId { get; set; }
        public string PreferenceNumber { get; set; }
        /// <summary>
        /// IsPackage and PreferenceNumber are strings, not bool or int, so they pass through as
        /// whatever text arrives.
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
        /// <summary>
        /// Each fee also carries an optional due date.
        /// </summary>
        public DueDateFeesDTO[] Fees { get; set; }
        #endregion
    }
}
