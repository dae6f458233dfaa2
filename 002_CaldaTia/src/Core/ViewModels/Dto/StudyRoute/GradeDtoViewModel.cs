using ReactiveUI;
using StudentEngage.Models.Dtos.StudyRoutes;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto.StudyRoute
{
    /// <summary>
    /// A course's grades side by side: on the left the grade achieved (Pending until there is
    /// one), on the right the grade the student is working to (the predicted grade when no target
    /// is set). IsEnabled is true once a grade has been achieved.
    /// </summary>
    public class GradeDtoViewModel : ReactiveObject
    {
        public string LeftGradeCode { get; }

        public string LeftGradeDisplay { get; }

        public string RightGradeCode { get; }

        public string RightGradeDisplay { get; }

        public bool IsEnabled { get; }

        /// <summary>
        /// True when the course has any grade to show.
        /// </summary>
        public bool HasGrades { get; }

        public GradeDtoViewModel(GradeDTO g)
        {
            IsEnabled = !string.IsNullOrEmpty(g.ActualGradeCode) || !string.IsNullOrEmpty(g.ActualGrade);
            LeftGradeCode = IsEnabled ? (g.ActualGradeCode ?? g.ActualGrade) : AppResources.Pending;
            LeftGradeDisplay = IsEnabled ? (g.ActualGrade ?? g.ActualGradeCode) : AppResources.Pending;

            var workingToCode = !string.IsNullOrEmpty(g.WorkingToGradeCode) ? g.WorkingToGradeCode : g.PredictedGradeCode;
            var workingTo = !string.IsNullOrEmpty(g.WorkingToGrade) ? g.WorkingToGrade : g.PredictedGrade;
            RightGradeCode = workingToCode ?? workingTo ?? string.Empty;
            RightGradeDisplay = workingTo ?? workingToCode ?? string.Empty;

            HasGrades = IsEnabled || !string.IsNullOrEmpty(RightGradeCode);
        }
    }
}
