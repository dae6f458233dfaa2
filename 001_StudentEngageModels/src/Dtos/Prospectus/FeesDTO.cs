/*
 * One fee with its ID, code, description and amount, serialised with camel-case names;
 * DueDateFeesDTO extends it with a due date.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class FeesDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsFeesId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The amount is a double.
        /// </summary>
        public double Value { get; set; }
        #endregion
    }
}
