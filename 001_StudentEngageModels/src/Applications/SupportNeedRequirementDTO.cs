/*
 * Pairs a support-need identifier with its text; EventDTO and ExamDTO both use it, serialized as
 * smsSupportNeedsId and description.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class SupportNeedRequirementDTO
  {
    public string SmsSupportNeedsId { get; set; }
    public string Description { get; set; }
  }
}
