/*
 * Holds a named resource's free and total seat counts, location and last update as camel-cased
 * JSON; nothing checks that FreeSeats stays within TotalSeats.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;

namespace StudentEngage.Models.ResourceAvailability
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class PCAvailabilityDTO
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int FreeSeats { get; set; }
        public int TotalSeats { get; set; }
        public DateTime? LastUpdated { get; set; }
        public LocationDTO Location { get; set; }
    }
}
