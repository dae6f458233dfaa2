/*
 * Maps one default field name to its market, locale and alternative names for a given language,
 * all as strings serialized in camel case.
 */
using Newtonsoft.Json;

namespace StudentEngage.Models.General
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class TerminologyDTO
  {
    public string Defaultfieldname { get; set; }
    public string Marketfieldname { get; set; }
    public string Localefieldname { get; set; }
    public string Alternativefieldname { get; set; }
    public string Language { get; set; }
  }
}
