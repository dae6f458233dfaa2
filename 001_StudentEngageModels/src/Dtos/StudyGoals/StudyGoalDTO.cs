using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Extensions;
using StudentEngage.Models.Property_Classes;
using System;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.StudyGoals {
    /// <summary>
    /// The raw date getters are internal, so code outside this assembly sees only the parsed
    /// values; Newtonsoft still fills them through the public setters.
    /// </summary>
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class StudyGoalDTO {
        #region Initialisers
        #endregion

        #region Properties
        /// <summary>
        /// SmsTaskId is an int, unlike the string ids on other records; a non-numeric value fails
        /// deserialisation.
        /// </summary>
        public int SmsTaskId { get; set; }
        public string Name { get; set; }
        public string SmsCourseId { get; set; }
        public string CourseName { get; set; }
        public string Description { get; set; }
        public StaffDTO Staff { get; set; }

        /// <summary>
        /// <see cref="ToBeMetByDateTime"/> with an unspecified datetime kind replaced with <see cref="DateTimeKind.Local"/>.
        /// </summary>
        public DateTime? ParsedToBeMetByDateTime => ToBeMetByDateTime.FixUnspecifiedTimeZone();
        /// <summary>
        /// <see cref="CompletedDateTime"/> with an unspecified datetime kind replaced with <see cref="DateTimeKind.Local"/>.
        /// </summary>
        public DateTime? ParsedCompletedDateTime => CompletedDateTime.FixUnspecifiedTimeZone();

        /// <summary>
        /// <para>Use ONLY for serialisation. Use <see cref="ParsedToBeMetByDateTime"/> for access.</para>
        /// </summary>
        public DateTime? ToBeMetByDateTime { internal get; set; }
        /// <summary>
        /// <para>Use ONLY for serialisation. Use <see cref="ParsedCompletedDateTime"/> for access.</para>
        /// </summary>
        public DateTime? CompletedDateTime { internal get; set; }
        #endregion

    }
}
