/*
 * Identifies the course an exam belongs to by id, code, name and occurrence, using the same
 * camel-cased JSON names as the other models.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;


namespace StudentEngage.Models.Exams
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExamCourseDTO
  {
     public string SmsCourseId { get; set; }
    public string SmsCourseCode { get; set; }
    public string CourseName { get; set; }
    public string CourseOccurrence { get; set; }

  }
}
