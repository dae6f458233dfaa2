/*
 * Wraps the application list in one object whose JSON property is named applications by the
 * camel-case strategy.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ApplicationsDTO
  {
    public ApplicationDTO[] Applications { get; set; }
  }
}
