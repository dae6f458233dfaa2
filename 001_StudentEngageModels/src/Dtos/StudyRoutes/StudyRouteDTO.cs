/*
 * A student's study route, serialised in camel case: attendance and punctuality with their KPIs,
 * all as strings, and the courses the student is on.
 */
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class StudyRouteDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string Attendance { get; set; }
        public string AttendanceKpi { get; set; }
        public string Punctuality { get; set; }
        public string PunctualityKpi { get; set; }
        public StudentCourseDTO[] Courses { get; set; }
        #endregion

    }
}
