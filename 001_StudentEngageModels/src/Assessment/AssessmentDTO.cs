/*
 * Flattens one assessment row into fields: course context, tutor, predicted and target grades, and
 * the assessment and assignment details, with only the due date typed as a date.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.Assessment
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class AssessmentDTO
  {
    public string CourseName { get; set; }
    public string CourseUnit { get; set; }
    public string CourseTeacher { get; set; }
    public string CourseGroup { get; set; }
    public string PastoralTutor { get; set; }
    /// <summary>
    /// Scores and grades are strings, so they pass through unparsed; UCASPredictedGrade serializes
    /// as ucasPredictedGrade because the leading run of capitals is lowered.
    /// </summary>
    public string PredictiveScore { get; set; }
    public string PredictedGrade { get; set; }
    public string UCASPredictedGrade { get; set; }
    public string UnitTargetGrade { get; set; }
    public string UnitPredictedGrade { get; set; }
    public string AssessmentCode { get; set; }
    public string AssessmentName { get; set; }
    public string AssignmentName { get; set; }
    public string AssessmentResult { get; set; }
    public DateTime? AssignmentDueDate { get; set; }
  }
}
