/*
 * Describes one event on an application, with nested staff, requirement, support-need and location
 * objects, serialized with camel-cased names.
 */
using Newtonsoft.Json;
using StudentEngage.Models.General;
using System;
using System.Web.Services.Description;

namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EventDTO
  {
    public string EventType { get; set; }
    public string SmsEventId { get; set; }
    /// <summary>
    /// Serialized as dateTime; a missing or null value leaves it null.
    /// </summary>
    public DateTime? DateTime { get; set; }
    public StaffDTO[] Staff { get; set; }
    public RequirementDTO[] Requirements { get; set; }
    public SupportNeedRequirementDTO[] SupportNeedRequirements { get; set; }
    public LocationDTO Location { get; set; }
  }
}
