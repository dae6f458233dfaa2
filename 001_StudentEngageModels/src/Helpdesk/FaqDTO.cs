using Newtonsoft.Json;

namespace StudentEngage.Models.Helpdesk
{
  /// <summary>
  /// One frequently asked question with its answer, the categories it is filed under, how often
  /// it was viewed and whether it is flagged as critical.
  /// </summary>
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class FaqDTO
  {
    public string Question { get; set; }
    public string Answer { get; set; }
    public int ViewCount { get; set; }
    public bool IsCritical { get; set; }
    public CategoryDTO[] Categories { get; set; }
  }
}
