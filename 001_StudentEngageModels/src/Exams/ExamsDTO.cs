/*
 * Wraps the exam list so it serializes as one object with an exams array.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Exams
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExamsDTO
  {
    public ExamDTO[] Exams { get; set; }
  }
}
