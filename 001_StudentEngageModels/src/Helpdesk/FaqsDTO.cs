/*
 * Wraps the FAQ list so it serializes as one object with a faqs array.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Helpdesk
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class FaqsDTO
  {
    public FaqDTO[] Faqs { get; set; }
  }
}
