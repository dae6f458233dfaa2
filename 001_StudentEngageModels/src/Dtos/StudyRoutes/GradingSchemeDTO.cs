/*
 * One grade in a grading scheme, with its code and position, serialised in camel case.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class GradingSchemeDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string Grade { get; set; }
        public string GradeCode { get; set; }
        /// <summary>
        /// Order is text, so sorting on it compares characters: "10" sorts before "2".
        /// </summary>
        public string Order { get; set; }
        #endregion
    }
}
