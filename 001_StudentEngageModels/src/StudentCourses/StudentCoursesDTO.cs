/*
 * Describes a student's study route as nested camel-cased JSON data. StudyRouteDTO holds
 * attendance and punctuality figures as strings, plus an array of StudentCourseDTO. Each course
 * carries groups, staff, a location, one GradeDTO and an array of CourseStructureDTO components.
 * GradeDTO pairs grade names with their codes and adds a grading scheme and a HistoryDTO array.
 */
using System;
using Newtonsoft.Json;
using StudentEngage.Models.General;
using StudentEngage.Models.StudyRoutes;
using StudentEngage.Models.Dtos.StudyRoutes;

namespace StudentEngage.Models.StudentCourses
{
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class CourseStructureDTO
    {
        public string SmsCourseStructureId { get; set; }
        public string ComponentName { get; set; }
        public string Grade { get; set; }
        public string PredictedGrade { get; set; }
        public string PredictedGradeCode { get; set; }
        public string WorkingToGrade { get; set; }
        public string WorkingToGradeCode { get; set; }
        public string TargetGrade { get; set; }
        public string TargetGradeCode { get; set; }
        /// <summary>
        /// Camel-casing lower-cases the leading capitals as one block, so UCASPredictedGrade is
        /// written as ucasPredictedGrade.
        /// </summary>
        public string UCASPredictedGrade { get; set; }
        public string UCASPredictedGradeCode { get; set; }
        public CompetencyDTO[] Competencies { get; set; }

        public AssignmentDTO[] Assignments { get; set; }
    }



    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class GradeDTO
    {
        public string SmsGradeId { get; set; }
        public string UCASPredictedGradeCode { get; set; }

        public string UCASPredictedGrade { get; set; }

        public string PredictedGradeCode { get; set; }

        public string PredictedGrade { get; set; }

        public string ActualGradeCode { get; set; }

        public string ActualGrade { get; set; }

        public string WorkingToGradeCode { get; set; }

        public string WorkingToGrade { get; set; }

        public string PredictiveScore { get; set; }

        /// <summary>
        /// IsPositive and PredictiveScore are strings, so they keep the source text rather than a
        /// parsed bool or number.
        /// </summary>
        public string IsPositive { get; set; }

        public GradingSchemeDto[] GradingScheme { get; set; }

        public HistoryDTO[] History { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class GroupDTO
    {
        public string SmsGroupId { get; set; }
        public string Name { get; set; }
    }

    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class HistoryDTO
    {
        /// <summary>
        /// Both orders are strings, like GradingSchemeDto.Order, so an ordinal string comparison
        /// puts "10" before "2".
        /// </summary>
        public string PredictedGradeOrder { get; set; }

        public string WorkingToGradeOrder { get; set; }

        public DateTime? ILPSubmittedDateTime { get; set; }


    }
    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class StudentCourseDTO
    {
        public string SmsCourseId { get; set; }

        public string SmsCourseCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Written as ttStartDateTime, by the same camel-case rule as the UCAS names.
        /// </summary>
        public DateTime? TTStartDateTime { get; set; }

        public GroupDTO[] Groups { get; set; }

        public StaffDTO[] Staff { get; set; }

        public LocationDTO Location { get; set; }

        public string QualificationName { get; set; }

        public GradeDTO Grade { get; set; }

        /// <summary>
        /// The balance is text while its due date is a nullable DateTime, so this type does no
        /// amount arithmetic.
        /// </summary>
        public string OutstandingBalance { get; set; }

        public DateTime? BalanceDueDateTime { get; set; }

        public CourseStructureDTO[] CourseStructure { get; set; }

    }


    [JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class StudyRouteDTO
    {
        public string Attendance { get; set; }
        public string AttendanceKpi { get; set; }
        public string Punctuality { get; set; }
        public string PunctualityKpi { get; set; }
        public StudentCourseDTO[] Courses { get; set; }
    }

}
