/*
 * Adds a seat, a room identifier and a room name to the inherited LocationDTO fields for an exam
 * location.
 */
using Newtonsoft.Json;


namespace StudentEngage.Models.General
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExamLocationDTO : LocationDTO
  {
    public string Seat { get; set; }
    public string SmsRoomId { get; set; }
    public string Room { get; set; }
  }
}
