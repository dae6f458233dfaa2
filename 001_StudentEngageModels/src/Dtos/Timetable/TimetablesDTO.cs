/*
 * Wraps an array of timetable events, serialised in camel case.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.Timetable;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Timetable
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class TimetablesDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        /// <summary>
        /// Starts as an empty array, so a missing timetable key leaves it empty rather than null.
        /// </summary>
        public TimetableDTO[] Timetable { get; set; } = new TimetableDTO[0];
        #endregion

    }
}
