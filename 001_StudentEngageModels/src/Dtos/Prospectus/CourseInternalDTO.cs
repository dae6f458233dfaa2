/*
 * Internal counterpart of CourseDTO with the same fields, except that the details link is an
 * ExternalLinkResourceDTO. It has no camel-case attribute, so its JSON names follow the
 * serializer's settings. AsCourseDTO turns it into the public form.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    public class CourseInternalDTO
    {
        #region Properties
        public string SmsCourseId { get; set; }
        public string SmsCourseCode { get; set; }
        public string ExternalCourseId { get; set; }
        public string PreferenceNumber { get; set; }
        public string IsPackage { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Topic { get; set; }
        public string StartPeriod { get; set; }
        public string Duration { get; set; }
        public string QualificationName { get; set; }
        public string Requirements { get; set; }
        public ExternalLinkResourceDTO CourseDetailsLink { get; set; }
        public LocationDTO Location { get; set; }
        public DueDateFeesDTO[] Fees { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Copies every field across. Location and the Fees array are the same references in both
        /// objects, so changing one afterwards changes the other. CourseDetailsLink is dereferenced
        /// here to call AsExternalLink, so it must be set before this is called.
        /// </summary>
        public CourseDTO AsCourseDTO()
        {
            return new CourseDTO
            {
                SmsCourseId = SmsCourseId,
                SmsCourseCode = SmsCourseCode,
                ExternalCourseId = ExternalCourseId,
                PreferenceNumber = PreferenceNumber,
                IsPackage = IsPackage,
                Name = Name,
                Description = Description,
                Topic = Topic,
                StartPeriod = StartPeriod,
                Duration = Duration,
                QualificationName = QualificationName,
                Requirements = Requirements,
                CourseDetailsLink = CourseDetailsLink.AsExternalLink(),
                Location = Location,
                Fees = Fees
            };
        }
        #endregion
    }
}
