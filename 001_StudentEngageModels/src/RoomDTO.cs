using Newtonsoft.Json;

namespace StudentEngage.Models
{
  /// <summary>
  /// A room of a timetabled event: the room's id and name on top of the location fields of the
  /// site it stands on.
  /// </summary>
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class RoomDTO : LocationDTO
  {
    public string SmsRoomId { get; set; }
    public string Name { get; set; }
  }
}
