/*
 * One competency with its ID, code, description, type, result as text and an optional due date,
 * serialised in camel case. Assignments and course structures hold arrays of these.
 */
using Newtonsoft.Json.Serialization;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class CompetencyDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsCompetenciesId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Result { get; set; }
        public DateTime? DueDateTime { get; set; }
        #endregion
    }
}
