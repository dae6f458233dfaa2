/*
 * Reports seat availability at one PC location: its name and description, free and total seats,
 * when the counts were last updated, and where it is. It is serialised in camel case.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.ResourceAvailability
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class PCAvailabilityDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string Name { get; set; }
        public string Description { get; set; }
        public int FreeSeats { get; set; }
        public int TotalSeats { get; set; }
        public DateTime? LastUpdated { get; set; }
        public LocationDTO Location { get; set; }
        #endregion

    }
}
