/*
 * Describes the course an enquiry concerns, with its code, topic and qualification, plus arrays of
 * locations and fees taken from the general and prospectus models.
 */
using Newtonsoft.Json;
using StudentEngage.Models.Prospectus;
using System.Web.Services.Description;
using StudentEngage.Models.General;
using StudentEngage.Models.Dtos.Prospectus;

namespace StudentEngage.Models.Enquiries
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EnquiryCourseDTO
  {
     public string SmsEnquiryCourseId { get; set; }
    public string SmsCourseCode { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Topic { get; set; }
    public string QualificationName { get; set; }
    /// <summary>
    /// Either array is null, not empty, when the JSON leaves it out.
    /// </summary>
    public LocationDTO[] Locations { get; set; }
    public FeesDTO[] Fees { get; set; }
  }
}
