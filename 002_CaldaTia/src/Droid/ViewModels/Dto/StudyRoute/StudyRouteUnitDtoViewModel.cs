namespace CaldaTia.Droid.ViewModels.Dto.StudyRoute
{
    using Localization.Resources;
    using ReactiveUI;
    using StudentEngage.Models.Dtos.StudyRoutes;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// One unit (component) of a course with its assignments and competencies. LeftGradeCode is
    /// the grade achieved, or Pending while there is none; the right grade is the one worked to.
    /// </summary>
    public class StudyRouteUnitDtoViewModel : ReactiveObject
    {
        public string SmsCourseStructureId { get; }
        public string ComponentName { get; }
        public string LeftGradeCode { get; }
        public string LeftGradeDisplay { get; }
        public string RightGradeCode { get; }
        public string RightGradeDisplay { get; }

        public ObservableCollection<AssignmentDtoViewModel> Assignments { get; }
        public ObservableCollection<CompetencyDtoViewModel> Competencies { get; }

        /// <summary>
        /// True when the unit has an achieved or a worked-to grade.
        /// </summary>
        public bool HasGrades => LeftGradeCode != AppResources.Pending || !string.IsNullOrEmpty(RightGradeCode);

        /// <summary>
        /// The share of the unit's competencies (its own and its assignments') that have a result,
        /// with integer division: 2 of 3 gives 66. None gives 0.
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                var all = Competencies.Concat(Assignments.SelectMany(a => a.Competencies)).ToList();
                return all.Count == 0 ? 0 : (all.Count(c => c.Result != null) * 100) / all.Count;
            }
        }

        public StudyRouteUnitDtoViewModel(CourseStructureDTO s)
        {
            this.SmsCourseStructureId = s.SmsCourseStructureId;
            this.ComponentName = s.ComponentName;
            this.LeftGradeCode = string.IsNullOrEmpty(s.Grade) ? AppResources.Pending : s.Grade;
            this.LeftGradeDisplay = this.LeftGradeCode;
            this.RightGradeCode = !string.IsNullOrEmpty(s.WorkingToGradeCode) ? s.WorkingToGradeCode : s.TargetGradeCode;
            this.RightGradeDisplay = !string.IsNullOrEmpty(s.WorkingToGrade) ? s.WorkingToGrade : s.TargetGrade;
            // An assignment without a competency list gets an empty one, which AssignmentDtoViewModel
            // needs.
            foreach (var assignment in s.Assignments ?? new AssignmentDTO[0])
            {
                assignment.Competencies ??= new CompetencyDTO[0];
            }
            this.Assignments = new ObservableCollection<AssignmentDtoViewModel>((s.Assignments ?? new AssignmentDTO[0])
                .Select(a => new AssignmentDtoViewModel(a)));
            this.Competencies = new ObservableCollection<CompetencyDtoViewModel>((s.Competencies ?? new CompetencyDTO[0]).Select(c => new CompetencyDtoViewModel(c)));
        }
    }
}
