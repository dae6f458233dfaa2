/*
 * One component of a student's course, serialised in camel case. It holds its grade and its
 * predicted, working-to, target and UCAS predicted grades, each as a display value and a code,
 * plus its competencies and assignments.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class CourseStructureDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsCourseStructureId { get; set; }
        public string ComponentName { get; set; }
        public string Grade { get; set; }
        public string PredictedGrade { get; set; }
        public string PredictedGradeCode { get; set; }
        public string WorkingToGrade { get; set; }
        public string WorkingToGradeCode { get; set; }
        public string TargetGrade { get; set; }
        public string TargetGradeCode { get; set; }
        public string UCASPredictedGrade { get; set; }
        public string UCASPredictedGradeCode { get; set; }
        /// <summary>
        /// These competencies belong directly to the component, apart from those nested inside each
        /// assignment.
        /// </summary>
        public CompetencyDTO[] Competencies { get; set; }
        public AssignmentDTO[] Assignments { get; set; }
        #endregion

    }
}
