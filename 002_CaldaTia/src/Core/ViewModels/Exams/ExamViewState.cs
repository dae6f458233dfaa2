/*
 * Exam screen states; None is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Exams;

public enum ExamViewState { None, LoadingError, ShowExamsList, ShowExam, ShowCourse, ShowLocation }
