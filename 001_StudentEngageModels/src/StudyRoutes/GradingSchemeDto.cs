/*
 * One grade entry in a scheme, camel-cased for JSON; Order is a string, so it sorts as text unless
 * it is parsed.
 */
using Newtonsoft.Json;
using StudentEngage.Models.General;
using StudentEngage.Models.StudentCourses;

namespace StudentEngage.Models.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class GradingSchemeDto
    {
        public string Grade { get; set; }
        public string GradeCode { get; set; }
        public string Order { get; set; }
    }
}
