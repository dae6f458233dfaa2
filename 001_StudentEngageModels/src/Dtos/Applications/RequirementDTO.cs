/*
 * Requirement attached to an event: an id and a description, in camelCase JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class RequirementDTO
    {
        public string SmsRequirementsId { get; set; }
        public string Description { get; set; }
    }
}
