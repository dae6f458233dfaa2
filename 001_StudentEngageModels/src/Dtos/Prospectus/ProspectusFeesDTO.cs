/*
 * One prospectus fee with its ID, type, description and a double amount; its members carry a Fee
 * prefix, unlike FeesDTO.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ProspectusFeesDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsFeesId { get; set; }
        public string FeeType { get; set; }
        public string FeeDescription { get; set; }
        public double FeeValue { get; set; }
        #endregion
    }
}
