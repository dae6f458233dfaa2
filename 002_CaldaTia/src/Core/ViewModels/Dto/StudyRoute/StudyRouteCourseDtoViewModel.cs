using System.Collections.ObjectModel;
using System.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.StudyRoutes;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Core.ViewModels.Dto.StudyRoute
{
    /// <summary>
    /// One course of the study route with its units. Grade stays null until LoadGrades runs; the
    /// favourite flag is kept per SmsCourseId.
    /// </summary>
    public class StudyRouteCourseDtoViewModel : ReactiveObject, IFavoritable
    {
        private readonly GradeDTO _grade;

        public string SmsCourseId { get; }

        public string Id => SmsCourseId;

        public string SmsCourseCode { get; }

        public string Name { get; }

        public string Description { get; }

        public string QualificationName { get; }

        public ILocationDtoViewModel Location { get; }

        public ObservableCollection<StudyRouteUnitDtoViewModel> Units { get; }

        public ObservableCollection<GroupDtoViewModel> Groups { get; }

        public ObservableCollection<StaffDtoViewModel> Tutors { get; }

        [Reactive] public bool IsFavorite { get; set; }

        [Reactive] public GradeDtoViewModel Grade { get; private set; }

        public bool HasGrades => Grade?.HasGrades == true;

        /// <summary>
        /// The mean progress of the course's units, 0 without units.
        /// </summary>
        public int CourseProgress => Units.Count == 0 ? 0 : (int)Units.Average(u => u.ProgressPercentage);

        public StudyRouteCourseDtoViewModel(StudentCourseDTO c)
        {
            SmsCourseId = c.SmsCourseId;
            SmsCourseCode = c.SmsCourseCode;
            Name = c.Name;
            Description = c.Description;
            QualificationName = c.QualificationName;
            Location = LocationDtoViewModel.Create(c.Location);
            _grade = c.Grade;
            Units = new ObservableCollection<StudyRouteUnitDtoViewModel>(
                (c.CourseStructure ?? new CourseStructureDTO[0]).Select(s => new StudyRouteUnitDtoViewModel(s)));
            Groups = new ObservableCollection<GroupDtoViewModel>((c.Groups ?? new GroupDTO[0]).Select(g => new GroupDtoViewModel(g)));
            Tutors = new ObservableCollection<StaffDtoViewModel>((c.Staff ?? new StudentEngage.Models.StaffDTO[0]).Select(s => new StaffDtoViewModel(s)));
        }

        /// <summary>
        /// Builds the grade view from the course's grades; a course without grades keeps none.
        /// </summary>
        public void LoadGrade()
        {
            Grade = _grade is null ? null : new GradeDtoViewModel(_grade);
            this.RaisePropertyChanged(nameof(HasGrades));
        }
    }
}
