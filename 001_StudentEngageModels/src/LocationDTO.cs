using Newtonsoft.Json;

namespace StudentEngage.Models
{
  /// <summary>
  /// A study location (campus and postal address). Shared by both DTO sets (General and
  /// Dtos.General users see it through this namespace). Latitude and Longitude are null when the
  /// location has no known position.
  /// </summary>
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class LocationDTO
  {
    public string SmsStudyLocationId { get; set; }
    public string CampusName { get; set; }
    public string Description { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string AddressLine3 { get; set; }
    public string AddressLine4 { get; set; }
    public string AddressLine5 { get; set; }
    public string PostCode { get; set; }
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
  }
}
