/*
 * Public form of a course prospectus, serialised in camel case, with staff, fees, location, entry
 * requirements and links. ProspectusInternalDTO.AsProspectusDTO fills it.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ProspectusDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public int SmsProspectusId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Department { get; set; }
        public string SmsCourseCode { get; set; }
        public string CourseDescription { get; set; }
        public string ProspectusDescription { get; set; }
        public StaffDTO[] Staff { get; set; }
        public string QualificationType { get; set; }
        public string QualificationLevel { get; set; }
        public DateTime? StartDateTime { get; set; }
        public string Duration { get; set; }
        // All the "fees" associated with the course and their value - for example Tuition fees and other associated course fees
        public ProspectusFeesDTO[] Fees { get; set; }
        public LocationDTO Location { get; set; }
        /// <summary>
        /// EntryRequirements and InternationalEntryRequirements are free text.
        /// </summary>
        public String EntryRequirements { get; set; }
        public String InternationalEntryRequirements { get; set; }
        /// <summary>
        /// Links holds converted ExternalLinkDTO items and stays null when the internal prospectus
        /// had none. ExternalLink is a separate plain string.
        /// </summary>
        public ExternalLinkDTO[] Links { get; set; }
        public string ExternalLink { get; set; }
        #endregion
    }
}
