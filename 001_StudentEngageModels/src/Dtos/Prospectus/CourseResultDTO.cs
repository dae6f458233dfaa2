/*
 * Wraps a single ProspectusDTO as the public course result, serialised with camel-case names.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class CourseResultDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public ProspectusDTO Prospectus { get; set; }
        #endregion
    }
}
