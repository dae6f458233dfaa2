using Newtonsoft.Json;

namespace StudentEngage.Models.Helpdesk
{
  /// <summary>
  /// One entry of an enquiry's "_links": a relation name and the address it points to.
  /// </summary>
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EnquiryLinkDTO
  {
    public string Rel { get; set; }
    public string Href { get; set; }
  }
}
