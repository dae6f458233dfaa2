using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Enquiries
{
    /// <summary>
    /// An enquiry the student made (course enquiry), under the namespace of the current DTO set:
    /// <see cref="StudentEngage.Models.Enquiries.EnquiryDTO"/> with all its fields.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class EnquiryDTO : StudentEngage.Models.Enquiries.EnquiryDTO
    {
    }
}
