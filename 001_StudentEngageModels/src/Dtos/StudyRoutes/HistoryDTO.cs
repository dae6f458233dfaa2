/*
 * One history entry for a grade, serialised in camel case: predicted and working-to orders as
 * text, with an optional ILP submission time.
 */
using Newtonsoft.Json.Serialization;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class HistoryDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string PredictedGradeOrder { get; set; }
        public string WorkingToGradeOrder { get; set; }
        public DateTime? ILPSubmittedDateTime { get; set; }
        #endregion
    }
}
