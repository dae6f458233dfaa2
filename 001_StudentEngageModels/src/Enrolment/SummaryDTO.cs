/*
 * Carries the short form of an enrolment, keyed by EnrolmentID, with the same JSON names as the
 * matching DetailDTO fields.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Enrolment
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class SummaryDTO
  {
    public string EnrolmentID { get; set; }
    public string CourseName { get; set; }
    /// <summary>
    /// CourseYear reads as 0 when the JSON leaves it out.
    /// </summary>
    public int CourseYear { get; set; }
    public LocationDTO CourseLocation { get; set; }
    public string EnrolmentStatus { get; set; }
    public DateTime? EnrolmentStartDate { get; set; }
    public string PastoralTutor { get; set; }
  }
}
