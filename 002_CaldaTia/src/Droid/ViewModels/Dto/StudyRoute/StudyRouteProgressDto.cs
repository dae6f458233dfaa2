/*
 * Wraps study-route assignment and competency DTOs in ReactiveUI view models whose fields are
 * copied once at construction and never change. Display text and progress are derived from those
 * copies. Each assignment view model builds one competency view model per competency in its DTO,
 * and its progress is the share of those competencies that have a result.
 */
namespace CaldaTia.Droid.ViewModels.Dto.StudyRoute
{
    using Localization.Resources;
    using ReactiveUI;
    using StudentEngage.Models.Dtos.StudyRoutes;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class AssignmentDtoViewModel : ReactiveObject
    {
        public string Code { get; }
        public string Description { get; }
        public string Type { get; }
        public string Result { get; }
        public DateTime? DueDateTime { get; }

        public string DueTypeDisplay => $"{Type} {AppResources.Due}";

        public ObservableCollection<CompetencyDtoViewModel> Competencies { get; }

        /// <summary>
        /// Integer division truncates, e.g. 2 of 3 competencies with a non-null Result gives 200 /
        /// 3 = 66. An empty list gives 0 instead of dividing by zero.
        /// </summary>
        public int ProgressPercentage => Competencies.Count == 0 ? 0 : (Competencies.Count(c => c.Result != null) * 100) / Competencies.Count;

        public AssignmentDtoViewModel(AssignmentDTO a)
        {
            this.Code = a.Code;
            this.Description = a.Description;
            this.Type = a.Type;
            this.Result = a.Result;
            this.DueDateTime = a.DueDateTime;
            // The DTO's list is copied into a new collection here, so later changes to the DTO
            // list are not seen. A null Competencies list throws.
            this.Competencies = new ObservableCollection<CompetencyDtoViewModel>(a.Competencies.Select(c => new CompetencyDtoViewModel(c)));
        }
    }

    public class CompetencyDtoViewModel : ReactiveObject
    {
        public string Code { get; }
        public string Description { get; }
        public string Type { get; }
        public string Result { get; }
        public DateTime? DueDateTime { get; }
        /// <summary>
        /// Only the exact string "Pass" shows AppResources.P; any other result, including null,
        /// shows a dash.
        /// </summary>
        public string ResultInitialsType => Result == "Pass" ? AppResources.P : "-";
        public string TypeString => $"{Type}{AppResources.Due}";
        /// <summary>
        /// Any non-null Result, whatever its text, counts as 100, the same test the assignment's
        /// ProgressPercentage uses.
        /// </summary>
        public int ProgressPercentage => Result == null ? 0 : 100;

        public CompetencyDtoViewModel(CompetencyDTO c)
        {
            this.Code = c.Code;
            this.Description = c.Description;
            this.Type = c.Type;
            this.Result = c.Result;
            this.DueDateTime = c.DueDateTime;
        }
    }
}
