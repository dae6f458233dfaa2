/*
 * Describes helpdesk categories, each tied to a call centre by id and name; CategoriesDTO wraps
 * them as a categories array.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Helpdesk
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class CategoryDTO
  {
    /// <summary>
    /// Serialized as callCentreID, because only the first letter changes when the next one is
    /// lowercase.
    /// </summary>
    public string CallCentreID { get; set; }
    public string CallCentreName { get; set; }
    public string CategoryID { get; set; }
    public string Category { get; set; }
  }
  

  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class CategoriesDTO
  {
    public CategoryDTO[] Categories { get; set; }
  }
}
