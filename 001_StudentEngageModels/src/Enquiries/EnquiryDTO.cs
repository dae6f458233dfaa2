/*
 * Holds one enquiry: its type, status, contact method and text, the time it was raised, an
 * optional response with its time, the course it concerns and an external link.
 */
using Newtonsoft.Json;
using System;
using System.Web.Services.Description;
using StudentEngage.Models.General;

namespace StudentEngage.Models.Enquiries
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EnquiryDTO
  {
    public string SmsEnquiryId { get; set; }
    public string Type { get; set; }
    public DateTime? RaisedDateTime { get; set; }
    public string Status { get; set; }
    public string ResponseText { get; set; }
    /// <summary>
    /// ResponseText and ResponseDateTime stay null when the JSON supplies no response.
    /// </summary>
    public DateTime? ResponseDateTime { get; set; }
    public string MethodOfContact { get; set; }
    public string Description { get; set; }
    public EnquiryCourseDTO Course { get; set; }
    public ExternalLinkDTO Link { get; set; }
  }
}
