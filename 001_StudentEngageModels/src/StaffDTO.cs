using Newtonsoft.Json;

namespace StudentEngage.Models
{
  /// <summary>
  /// A member of staff (tutor) named on a course, event, goal or timetable entry. Shared by both
  /// DTO sets. Screens show Fullname, or Title and Fullname together.
  /// </summary>
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class StaffDTO
  {
    public string SmsStaffId { get; set; }
    public string Title { get; set; }
    public string Fullname { get; set; }
  }
}
