/*
 * A fee from FeesDTO plus an optional due date, as listed on a course.
 */
using Newtonsoft.Json.Serialization;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Prospectus
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class DueDateFeesDTO : FeesDTO
    {
        #region Properties
        public DateTime? DueDateTime { get; set; }
        #endregion
    }
}
