/*
 * Pairs a requirement identifier with its text, serialized as smsRequirementsId and description.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class RequirementDTO
  {
    public string SmsRequirementsId { get; set; }
    public string Description { get; set; }
  }
}
