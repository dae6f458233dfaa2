using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Exams
{
    /// <summary>
    /// The student's exams. The array is null when "exams" is absent.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ExamsDTO
    {
        #region Properties
        public ExamDTO[] Exams { get; set; }
        #endregion
    }
}
