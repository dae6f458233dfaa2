/*
 * Lists which information types are available for one person, with each type's version number;
 * InfoTypeDTO is the list element.
 */
using Newtonsoft.Json;

namespace StudentEngage.Models.General
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class AvailableDataDTO
  {
    public string PersonGuid { get; set; }
    public InfoTypeDTO[] InfoTypeList { get; set; }
  }

  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class InfoTypeDTO
  {
    public string InfoType { get; set; }
    /// <summary>
    /// VersionNumber is kept as text, and nothing here parses it as a number.
    /// </summary>
    public string VersionNumber { get; set; }
  }
}
