/*
 * Wraps a single material description so an exam can list its materials as objects with a
 * description field.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;


namespace StudentEngage.Models.Exams
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExamMaterialDTO
  {
    public string Description { get; set; }
  }
}
