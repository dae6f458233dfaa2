/*
 * Drives an exams screen that moves between a list, one exam, its location and its course, all
 * through the single ViewState value. The constructor wires the subscriptions. ViewState sets the
 * toolbar title and the favorite button, a finished exam load switches to the list, an error
 * switches to LoadingError, and a finished StudyRoute load runs ShowCourse again. GetItemsAsync
 * fetches the exams and rebuilds the Exams collection, which favorites work on. ShowCourse loads
 * the study route on demand, then selects the course matching the selected exam.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Exams;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Dto.StudyRoute;
using CaldaTia.Core.ViewModels.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Exams
{
    public class ExamsViewModel : LoadableListViewModelBase<ExamDtoViewModel, ExamDTO>
    {
        /// <summary>
        /// Set when ShowCourse starts a StudyRoute load, so the call that follows the load can tell
        /// an empty result apart from a route that was never loaded.
        /// </summary>
        private bool _triedLoading;

        public ObservableCollection<ExamDtoViewModel> Exams { get; set; }
        [Reactive] public ExamViewState ViewState { get; set; }

        public StudyRouteViewModel StudyRoute { get; } = new StudyRouteViewModel();

        [Reactive] public ExamDtoViewModel SelectedExam { get; set; }
        [Reactive] public bool IsFavoriteButtonVisible { get; set; }

        public ReactiveCommand<Unit, Unit> ToggleFavoriteCommand { get; set; }
        public ReactiveCommand<Unit, Unit> ShowCourseCommand { get; set; }

        public ExamsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;

            SetUpDynamicData(x => x.SmsExamsId, y => new ExamDtoViewModel(y));

            this.WhenAnyValue(x => x.ViewState).Subscribe(viewState =>
            {
                this.IsFavoriteButtonVisible = this.ViewState == ExamViewState.ShowExam;

                // LoadingError and ShowCourse leave the title as it was.
                switch (viewState)
                {
                    case ExamViewState.None:
                    case ExamViewState.ShowExamsList:
                        this.ToolBarTitle = AppResources.Exams;
                        break;
                    case ExamViewState.ShowExam:
                        this.ToolBarTitle = AppResources.Exam;
                        break;
                    case ExamViewState.ShowLocation:
                        this.ToolBarTitle = AppResources.Location;
                        break;
                    case ExamViewState.LoadingError:
                    case ExamViewState.ShowCourse:
                        break;
                }
            });

            // Runs once the exams arrive. Only the initial None state is moved to the list, so a
            // view already chosen through ShowExam is kept.
            this.WhenAnyValue(x => x.IsDataLoaded)
                .WhereTrue()
                .Subscribe(examsLoaded =>
                {
                    this.Exams.LoadFavorites();
                    if (ViewState == ExamViewState.None)
                        this.ViewState = ExamViewState.ShowExamsList;
                });

            this.ToggleFavoriteCommand = ReactiveCommand.Create(ToggleFavorite);
            this.ShowCourseCommand = ReactiveCommand.Create(ShowCourse);

            // Completes the round trip started in ShowCourse: once the study route has loaded,
            // ShowCourse runs again to look up the course.
            StudyRoute.WhenAnyValue(x => x.IsDataLoaded).WhereTrue()
                .Subscribe(loaded =>
                {
                    ShowCourse();
                });

            this.WhenAnyValue(x => x.IsErrored)
                .Where(error => error).Subscribe(error =>
                {
                    this.ViewState = ExamViewState.LoadingError;
                });

            ExecuteLoadCommand();
        }

        private void ShowCourse()
        {
            //Stop if the previous load attempt returned nothing
            var StudyRouteIsLoaded = this.StudyRoute.Items?.Any() ?? false;
            // Example: the first call finds no items, so it sets the flag and starts a load. If
            // that load also returns no items, the subscription calls in again, and this branch
            // clears the flag and stops instead of loading once more.
            if (_triedLoading && !StudyRouteIsLoaded)
            {
                _triedLoading = false;
                return;
            }

            //Trigger load and return
            _triedLoading = false;
            var StudyRouteIsEmpty = this.StudyRoute.Items == null || (!this.StudyRoute.Items.Any());

            if (StudyRouteIsEmpty)
            {
                _triedLoading = true;
                StudyRoute.ExecuteLoadCommand();
                return;
            }

            //Find the course of the selected exam
            var anyCourse = StudyRoute.Items.SelectMany(c => c.Courses).FirstOrDefault(c => c.SmsCourseId == SelectedExam.Course?.SmsCourseId);

            if (anyCourse != null)
            {
                StudyRoute.SelectedCourse = anyCourse;
                ViewState = ExamViewState.ShowCourse;
            }
            else
            {
                AppEnvironment.Current.DialogService.ShowError(AppResources.CourseNotLoaded);
            }
        }

        public void ToggleFavorite()
        {
            this.Exams.ToggleFavorite(SelectedExam);
        }

        public void ShowExam(ExamDtoViewModel exam)
        {
            SelectedExam = exam;
            ViewState = ExamViewState.ShowExam;
        }

        public void ShowLocation()
        {
            ViewState = ExamViewState.ShowLocation;
        }

        /// <summary>
        /// Returns false when the back step stays inside this screen: course or location back to
        /// the exam, and exam back to the list. Returns true for the list, None and LoadingError,
        /// where the caller leaves the page.
        /// </summary>
        public bool GoBack()
        {
            switch (ViewState)
            {
                case ExamViewState.ShowExam:
                    this.ViewState = ExamViewState.ShowExamsList;
                    return false;
                case ExamViewState.ShowLocation:
                case ExamViewState.ShowCourse:
                    this.ViewState = ExamViewState.ShowExam;
                    return false;
            }

            return true;
        }

        protected override async Task<IEnumerable<ExamDTO>> GetItemsAsync(CancellationToken ct)
        {
            var emptyExams = new ExamsDTO();

            // A null result leaves Exams as it was and makes this method return null.
            var exams = await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask(emptyExams, "exams", true);

            // Exams is a set of view models separate from the dynamic-data items. It is rebuilt on
            // each load and is the collection favorites are read from and toggled on.
            if (exams != null)
                Exams = new ObservableCollection<ExamDtoViewModel>(exams.Exams.Select(e =>
                    new ExamDtoViewModel(e)));
         
            return exams?.Exams;
        }
    }
}
