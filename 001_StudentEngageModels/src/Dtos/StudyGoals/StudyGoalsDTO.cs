/*
 * Public list of study goals with one related link, serialised in camel case;
 * StudyGoalsInternalDTO.AsStudyGoalsDTO builds it.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyGoals {
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class StudyGoalsDTO {

        #region Initialisers
        #endregion

        #region Properties
        public StudyGoalDTO[] StudyGoals { get; set; }
        public ExternalLinkDTO Link { get; set; }
        #endregion

    }
}
