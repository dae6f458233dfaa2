/*
 * Read-only view model that copies a timetable course's code and name from its DTO once, at
 * construction.
 */
using ReactiveUI;

namespace StudentEngage.Models.Timetable
{
    public class TimetableCourseDtoViewModel : ReactiveObject
    {
        public string SmsCourseCode { get; }

        public string CourseName { get; }

        public TimetableCourseDtoViewModel(TimetableCourseDTO t)
        {
            SmsCourseCode = t.SmsCourseCode;
            CourseName = t.CourseName;
        }
    }
}
