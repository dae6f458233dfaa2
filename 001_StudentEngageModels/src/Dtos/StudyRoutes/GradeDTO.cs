/*
 * Grades for one student course, serialised in camel case. It holds UCAS predicted, predicted,
 * actual and working-to grades, each as a value and a code, plus a predictive score, a positive
 * flag, the grading scheme and the history.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class GradeDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsGradeId { get; set; }
        public string UCASPredictedGradeCode { get; set; }
        public string UCASPredictedGrade { get; set; }
        public string PredictedGradeCode { get; set; }
        public string PredictedGrade { get; set; }
        public string ActualGradeCode { get; set; }
        public string ActualGrade { get; set; }
        public string WorkingToGradeCode { get; set; }
        public string WorkingToGrade { get; set; }
        public string PredictiveScore { get; set; }
        /// <summary>
        /// IsPositive and PredictiveScore are strings, not a bool and a number.
        /// </summary>
        public string IsPositive { get; set; }
        public GradingSchemeDTO[] GradingScheme { get; set; }
        public HistoryDTO[] History { get; set; }
        #endregion
    }
}
