/*
 * Holds one application record as Newtonsoft.Json reads and writes it, with camel-cased JSON names
 * such as smsApplicationId. It nests arrays of courses, offers, events and further actions, plus
 * one external link, and ApplicationsDTO wraps a list of these records.
 */
using Newtonsoft.Json;
using StudentEngage.Models.General;
using StudentEngage.Models.Prospectus;
using System;
using System.Web.Services.Description;


namespace StudentEngage.Models.Applications
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class ApplicationDTO
  {
     public string SmsApplicationId { get; set; }
    public DateTime? RaisedDateTime { get; set; }
    public string Status { get; set; }
    public DateTime? EntryPointDate { get; set; }
    public string ApplyRoute { get; set; }
    public string ApplicantCategory { get; set; }
    public string AttendanceMode { get; set; }
    public string Outcome { get; set; }
    /// <summary>
    /// Array properties stay null when the JSON omits them, so readers must check before iterating.
    /// </summary>
    public CourseDTO[] Course { get; set; }
    public OfferDTO[] Offer { get; set; }
    public EventDTO[] Events { get; set; }
    public FurtherActionDTO[] FurtherActions { get; set; }
    public ExternalLinkDTO Link { get; set; }
  }
}
