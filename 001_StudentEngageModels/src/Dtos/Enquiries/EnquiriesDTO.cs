using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Enquiries
{
    /// <summary>
    /// The student's enquiries. The array is null when "enquiries" is absent.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class EnquiriesDTO
    {
        #region Properties
        public EnquiryDTO[] Enquiries { get; set; }
        #endregion
    }
}
