/*
 * Carries the category id and message for a new helpdesk enquiry, with optional links.
 */
using Newtonsoft.Json;

namespace StudentEngage.Models.Helpdesk
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EnquiryCreationDTO
  {
    public string CategoryID { get; set; }
    public string Message { get; set; }
    /// <summary>
    /// Camel casing skips names that do not start with a capital, so this stays _links.
    /// </summary>
    public EnquiryLinkDTO[] _links { get; set; }
  }
}
