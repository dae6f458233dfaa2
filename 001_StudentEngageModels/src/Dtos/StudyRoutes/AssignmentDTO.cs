/*
 * One assignment within a course structure, serialised in camel case: its ID, code, description,
 * type, result, optional due date and the competencies attached to it.
 */
using Newtonsoft.Json.Serialization;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType =typeof(CamelCaseNamingStrategy))]
    public class AssignmentDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsAssignmentsId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Result { get; set; }
        public DateTime? DueDateTime { get; set; }
        public CompetencyDTO[] Competencies { get; set; }
        #endregion
    }
}
