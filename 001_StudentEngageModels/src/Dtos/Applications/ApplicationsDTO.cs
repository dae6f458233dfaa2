/*
 * Wrapper holding an array of applications, written with camelCase names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Applications
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ApplicationsDTO
    {
        public ApplicationDTO[] Applications { get; set; }
    }
}
