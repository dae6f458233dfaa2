/*
 * Address and coordinate fields that address-bearing types inherit through IBaseAddressFields.
 */
using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Base_Classes
{
    public abstract class BaseAddressFields : IBaseAddressFields
    {
        /// <summary>
        /// Coordinates are nullable, so a missing position stays null instead of reading as zero
        /// latitude and longitude.
        /// </summary>
        public double? Longitude { get; set; }
        public double? Latitude { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string Sublocality { get; set; }
        public string Locality { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Region { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
    }
}
