/*
 * Internal prospectus that differs from ProspectusDTO only in holding its links as
 * ExternalLinkResourceDTO. AsProspectusDTO produces the public form, converting the links one by
 * one and passing everything else across.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    public class ProspectusInternalDTO
    {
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
        public String EntryRequirements { get; set; }
        public String InternationalEntryRequirements { get; set; }
        public ExternalLinkResourceDTO[] Links { get; set; }
        public string ExternalLink { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Scalars are copied. Staff, Fees and Location are assigned by reference, so both objects
        /// share those arrays and that object.
        /// </summary>
        public ProspectusDTO AsProspectusDTO()
        {
            ProspectusDTO link = new ProspectusDTO
            {
                SmsProspectusId = SmsProspectusId,
                Name = Name,
                Type = Type,
                Department = Department,
                SmsCourseCode = SmsCourseCode,
                CourseDescription = CourseDescription,
                ProspectusDescription = ProspectusDescription,
                Staff = Staff,
                QualificationType = QualificationType,
                QualificationLevel = QualificationLevel,
                StartDateTime = StartDateTime,
                Duration = Duration,
                Fees = Fees,
                Location = Location,
                EntryRequirements = EntryRequirements,
                InternationalEntryRequirements = InternationalEntryRequirements,
                ExternalLink = ExternalLink
            };
            // With no links, the public Links stays null rather than becoming an empty array. An
            // empty internal array gives an empty public one.
            if (Links != null)
            {
                // Keeps order and length: three internal links give a three-element array, where
                // element i is Links[i] converted.
                link.Links = new ExternalLinkDTO[Links.Length];
                for(int i=0; i<Links.Length; i++)
                {
                    link.Links[i] = Links[i].AsExternalLink();
                }
            }
            return link;
        }
        #endregion
    }
}
