/*
 * Describes a link shown for a feature, with label, address, type and parameters as strings;
 * ExternalLinksDTO groups such links under thirdPartyLinks.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.General
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExternalLinkDTO
  {
    public string Feature { get; set; }
    public string DisplayLabel { get; set; }
    /// <summary>
    /// Serialized as url, because the whole leading run of capitals is lowered.
    /// </summary>
    public string URL { get; set; }
    public string Type { get; set; }
    public string Parameters { get; set; }
  }

    
    
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExternalLinksDTO
  {
    public ExternalLinkDTO[] ThirdPartyLinks { get; set; }
  }
}
