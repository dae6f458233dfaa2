/*
 * Wraps the enquiry list so it serializes as one object with an enquiries array.
 */
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace StudentEngage.Models.Enquiries
{
  [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
  public class EnquiriesDTO
  {
    public EnquiryDTO[] Enquiries { get; set; }
  }
}
