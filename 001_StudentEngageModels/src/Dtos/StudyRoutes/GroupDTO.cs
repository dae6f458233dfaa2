/*
 * A group attached to a student course, given by ID and name and serialised in camel case.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class GroupDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsGroupId { get; set; }
        public string Name { get; set; }
        #endregion
    }
}
