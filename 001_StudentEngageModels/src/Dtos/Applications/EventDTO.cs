/*
 * Event within an application, with staff, requirements, support needs and location, serialized
 * with camelCase names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using System;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class EventDTO
    {
        public string EventType { get; set; }
        public string SmsEventId { get; set; }
        /// <summary>
        /// Nullable and named like its type, so an event without a time keeps null here.
        /// </summary>
        public DateTime? DateTime { get; set; }
        public StaffDTO[] Staff { get; set; }
        public RequirementDTO[] Requirements { get; set; }
        public SupportNeedRequirementDTO[] SupportNeedRequirements { get; set; }
        public LocationDTO Location { get; set; }
    }
}
