/*
 * Internal form of an application. AsApplicationDTO turns it into ApplicationDTO, converting the
 * courses and the link and passing everything else across as it is.
 */
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Prospectus;
using System;

namespace StudentEngage.Models.Dtos.Applications
{
    public class ApplicationInternalDTO
    {
        public string SmsApplicationId { get; set; }
        public DateTime? RaisedDateTime { get; set; }
        public string Status { get; set; }
        public DateTime? EntryPointDate { get; set; }
        public string ApplyRoute { get; set; }
        public string ApplicantCategory { get; set; }
        public string AttendanceMode { get; set; }
        public string Outcome { get; set; }
        public CourseInternalDTO[] Course { get; set; }
        public OfferDTO[] Offer { get; set; }
        public EventDTO[] Events { get; set; }
        public FurtherActionDTO[] FurtherActions { get; set; }
        public ExternalLinkResourceDTO Link { get; set; }

        /// <summary>
        /// Offer, Events and FurtherActions arrays are assigned, not copied, so the result shares
        /// them with this object.
        /// </summary>
        public ApplicationDTO AsApplicationDTO()
        {
            // Link becomes null when absent; otherwise AsExternalLink converts it.
            var item = new ApplicationDTO
            {
                SmsApplicationId = SmsApplicationId,
                RaisedDateTime = RaisedDateTime,
                Status = Status,
                EntryPointDate = EntryPointDate,
                ApplyRoute = ApplyRoute,
                ApplicantCategory = ApplicantCategory,
                AttendanceMode = AttendanceMode,
                Outcome = Outcome,
                Offer = Offer,
                Events = Events,
                FurtherActions = FurtherActions,
                Link = Link?.AsExternalLink(),
            };

            // A null Course leaves the result's Course null, and an empty one gives an empty
            // array; each element must be non-null, since AsCourseDTO is called on it.
            if (Course != null)
            {
                item.Course = new CourseDTO[Course.Length];
                // Index-aligned: the course at position i becomes the CourseDTO at position i.
                for (var i = 0; i < Course.Length; i++)
                {
                    item.Course[i] = Course[i].AsCourseDTO();
                }
            }
            return item;
        }
    }
}
