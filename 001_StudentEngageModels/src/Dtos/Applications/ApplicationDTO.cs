/*
 * Application record serialized with camelCase names, with a converter to the short form used for
 * listing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Prospectus;
using StudentEngage.Models.Property_Classes;
using System;
using System.Globalization;
using System.Linq;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ApplicationDTO
    {
        public string SmsApplicationId { get; set; }
        public DateTime? RaisedDateTime { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Computed and always the same text whatever Status holds; Json.NET writes get-only
        /// properties, and the value is never read back from JSON.
        /// </summary>
        public string StatusDescription => "We are currently in the process of verifying your application to be approved for review.";
        public DateTime? EntryPointDate { get; set; }
        public string ApplyRoute { get; set; }
        public string ApplicantCategory { get; set; }
        public string AttendanceMode { get; set; }
        public string Outcome { get; set; }
        public CourseDTO[] Course { get; set; }
        public OfferDTO[] Offer { get; set; }
        public EventDTO[] Events { get; set; }
        public FurtherActionDTO[] FurtherActions { get; set; }
        public ExternalLinkDTO Link { get; set; }

        /// <summary>
        /// The application as the home screen lists it: its id (0 when SmsApplicationId is not a
        /// number), the name of its first course and its status.
        /// </summary>
        public BasicApplication ToBasicApplication()
        {
            // Float allows sign, decimal point and exponent, and invariant culture fixes '.' as
            // separator: "1234" gives 1234, "1.5e3" gives 1500, null or "A12" gives 0.
            double.TryParse(SmsApplicationId, NumberStyles.Float, CultureInfo.InvariantCulture, out var applicationId);
            // Name is null when Course is null or empty; Status is passed through unchanged.
            return new BasicApplication
            {
                ApplicationId = applicationId,
                Name = Course?.FirstOrDefault()?.Name,
                Status = Status
            };
        }
    }
}
