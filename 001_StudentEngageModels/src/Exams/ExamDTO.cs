/*
 * Describes one exam sitting and its result. It carries the course, a room-level location, the
 * date and times, materials, support needs, candidate and awarding body, and then mark, grade and
 * achievement date.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;
using StudentEngage.Models.Applications;

namespace StudentEngage.Models.Exams
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ExamDTO
  {
    public string SmsExamsId { get; set; }
    public string ExamName { get; set; }
    public string ExamCode { get; set; }
    public ExamCourseDTO Course { get; set; }
    /// <summary>
    /// ExamLocationDTO extends LocationDTO with seat and room fields.
    /// </summary>
    public ExamLocationDTO Location { get; set; }
    public DateTime? DateTime { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    public string ExamType { get; set; }
    public ExamMaterialDTO[] ExamMaterials { get; set; }
    /// <summary>
    /// Reuses the application model's SupportNeedRequirementDTO under the JSON name
    /// supportNeedsRequirements, which differs from EventDTO's supportNeedRequirements.
    /// </summary>
    public SupportNeedRequirementDTO[] SupportNeedsRequirements { get; set; }
    public string SpecialAccessNeeds { get; set; }
    public string CandidateNumber { get; set; }
    public string AwardingBody { get; set; }
    /// <summary>
    /// FirstMark and Grade are strings, so non-numeric results pass through as given.
    /// </summary>
    public string FirstMark { get; set; }
    public string Grade { get; set; }
    public DateTime? DateTimeAchieved { get; set; }
  }
}
