using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace StudentEngage.Models.Dtos.Exams
{
    /// <summary>
    /// An exam of the student, under the namespace of the current DTO set: the exam of
    /// <see cref="StudentEngage.Models.Exams.ExamDTO"/> (camelCase JSON) with all its fields.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class ExamDTO : StudentEngage.Models.Exams.ExamDTO
    {
    }
}
