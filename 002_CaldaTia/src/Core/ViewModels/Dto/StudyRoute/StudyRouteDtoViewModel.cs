/*
 * Builds one view model for each course from the route's DTO but does not build their grade views.
 * Each course's Grade stays null, and its HasGrades stays false, until LoadGrades is called on
 * this object. LoadGrades calls LoadGrade on every course in turn.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ReactiveUI;
using StudentEngage.Models.Dtos.StudyRoutes;

namespace CaldaTia.Core.ViewModels.Dto.StudyRoute
{
    /// <summary>
    /// The student's study route: attendance and punctuality with their targets, and the courses.
    /// </summary>
    public class StudyRouteDtoViewModel : ReactiveObject
    {
        public string Attendance { get; }

        public string AttendanceKpi { get; }

        public string Punctuality { get; }

        public string PunctualityKpi { get; }

        public ObservableCollection<StudyRouteCourseDtoViewModel> Courses { get; }

        public StudyRouteDtoViewModel(StudyRouteDTO s)
        {
            Attendance = s.Attendance;
            AttendanceKpi = s.AttendanceKpi;
            Punctuality = s.Punctuality;
            PunctualityKpi = s.PunctualityKpi;
            // A null course list from the server gives an empty collection, so LoadGrades and any
            // list bound to Courses can iterate without a null check.
            Courses = new ObservableCollection<StudyRouteCourseDtoViewModel>(
                (s.Courses ?? new StudentCourseDTO[0]).Select(c => new StudyRouteCourseDtoViewModel(c)));
        }

        /// <summary>
        /// Builds every course's grade view.
        /// </summary>
        public void LoadGrades()
        {
            foreach (var course in Courses)
            {
                course.LoadGrade();
            }
        }
    }
}
