/*
 * Declares the settable address members an implementer must expose: a nullable coordinate pair and
 * nine string parts, from street up to country.
 */
namespace StudentEngage.Models.Interfaces
{
    /// <summary>
    /// The address fields of BaseAddressFields; every field is optional.
    /// </summary>
    public interface IBaseAddressFields
    {
        /// <summary>
        /// Longitude is declared before Latitude; an unknown coordinate is null rather than zero.
        /// </summary>
        double? Longitude { get; set; }
        double? Latitude { get; set; }
        string Street { get; set; }
        string StreetNumber { get; set; }
        string Sublocality { get; set; }
        string Locality { get; set; }
        string City { get; set; }
        string PostalCode { get; set; }
        string Region { get; set; }
        string State { get; set; }
        string Country { get; set; }
    }
}
