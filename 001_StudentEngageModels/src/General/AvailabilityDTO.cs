/*
 * Holds one on-off flag per student feature area, serialized with camel-cased names.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.General
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class AvailabilityDTO
  {
    /// <summary>
    /// Any flag missing from the JSON reads as false.
    /// </summary>
    public bool Applications { get; set; }
    public bool Bursary { get; set; }
    public bool Enquiries { get; set; }
    public bool Enrolment { get; set; }
    public bool Exams { get; set; }
    /// <summary>
    /// Serialized as ilp, and PCAvailability as pcAvailability, because a leading run of capitals
    /// is lowered up to the letter before the next lowercase one.
    /// </summary>
    public bool ILP { get; set; }
    public bool Library { get; set; }
    public bool Pastoral { get; set; }
    public bool PCAvailability { get; set; }
    public bool Portfolio { get; set; }
    public bool Prospectus { get; set; }
    public bool StudyGoals { get; set; }
    public bool StudyRoutes { get; set; }
    public bool SupportDesk { get; set; }
    public bool Timetable { get; set; }
    public bool ThirdPartyLinks { get; set; }
  }
}
