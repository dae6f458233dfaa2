/*
 * One course a student is on, serialised in camel case. It holds codes, name, description,
 * timetable start, groups, staff, location, qualification, grade, the outstanding balance with its
 * due date, and the course structure.
 */
using Newtonsoft.Json.Serialization;
using StudentEngage.Models.Dtos.General;
using System;
using Newtonsoft.Json;


namespace StudentEngage.Models.Dtos.StudyRoutes
{
    [JsonObject(NamingStrategyType = typeof(CamelCaseNamingStrategy))]
    public class StudentCourseDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string SmsCourseId { get; set; }
        public string SmsCourseCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime? TTStartDateTime { get; set; }
        public GroupDTO[] Groups { get; set; }
        public StaffDTO[] Staff { get; set; }
        public LocationDTO Location { get; set; }
        public string QualificationName { get; set; }
        public GradeDTO Grade { get; set; }
        /// <summary>
        /// OutstandingBalance is kept as the text received, while BalanceDueDateTime is a nullable
        /// date.
        /// </summary>
        public string OutstandingBalance { get; set; }
        public DateTime? BalanceDueDateTime { get; set; }
        public CourseStructureDTO[] CourseStructure { get; set; }
        #endregion
    }
}
