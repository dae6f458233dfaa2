/*
 * Holds one terms-and-conditions text with its integer id; a missing id deserializes as 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Web.Services.Description;

namespace StudentEngage.Models.General
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class TermsAndConditionsDto
    {

        public int TsandcsId { get; set; }
        public string TermsText { get; set; }
    }
}
