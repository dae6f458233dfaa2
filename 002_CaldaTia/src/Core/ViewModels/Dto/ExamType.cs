/*
 * Exam status kinds; Upcoming is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Dto;

public enum ExamType { Upcoming, Pending, Pass }
