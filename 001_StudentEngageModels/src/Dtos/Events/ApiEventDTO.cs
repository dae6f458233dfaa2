using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Events
{
    /// <summary>
    /// An event in full. Latitude and Longitude are null when the venue has no known position.
    /// </summary>
    public class ApiEventDTO : IApiEvent
    {
        #region Properties
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime EndsAtUtc { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string EventDetails { get; set; }
        public string AdditionalInformation { get; set; }
        public string Telephone { get; set; }
        public string WebsiteName { get; set; }
        public string Website { get; set; }
        public int NumberOfAttendees { get; set; }
        public bool UserIsAttending { get; set; }
        public bool CanJoin { get; set; }

        /// <summary>
        /// True when there is an address or a position to show on a map.
        /// </summary>
        public bool HasAddressInfo => !string.IsNullOrWhiteSpace(Address) || (Latitude.HasValue && Longitude.HasValue);
        #endregion
    }
}
