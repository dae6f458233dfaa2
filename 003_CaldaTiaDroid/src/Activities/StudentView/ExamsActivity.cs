/*
 * Redraws the whole screen through Render on every ViewState change; the view model holds which
 * exam, location or course is open, and this class only draws it. The list state splits exams by
 * IsFinished into an upcoming and a finished group, and each row opens its exam. The exam state
 * adds requirement rows and buttons for course, location and favourite. Back defers to GoBack.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Exams;
using CaldaTia.Droid.Views.Exams;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>
    /// My exams, upcoming and finished; an exam with its support needs, location, course and the
    /// favourite mark.
    /// </summary>
    [Activity(Label = "Exams", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ExamsActivity : StudentViewActivityBase<ExamsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState, new ExamsViewModel());
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(_ => Render());
        }

        private void Render()
        {
            // Only the load-error state shows a message; every other state clears it.
            Clear(ViewModel.ViewState == ExamViewState.LoadingError ? AppResources.ErrorRetrievingServerData : null);
            switch (ViewModel.ViewState)
            {
                case ExamViewState.ShowExamsList:
                    AddText(GetString(Resource.String.student_view_upcoming));
                    // The two filters are complements, so every exam lands in exactly one group.
                    foreach (var exam in ViewModel.Exams.Where(e => !e.IsFinished))
                        AddRow(ExamView(exam), () => ViewModel.ShowExam(exam));
                    AddText(GetString(Resource.String.student_view_finished));
                    foreach (var exam in ViewModel.Exams.Where(e => e.IsFinished))
                        AddRow(ExamView(exam), () => ViewModel.ShowExam(exam));
                    break;
                case ExamViewState.ShowExam:
                    var selected = ViewModel.SelectedExam;
                    AddRow(ExamView(selected));
                    foreach (var requirement in selected.Requirements)
                        AddRow(new ExamRequirementItemView(requirement, this, Details).View);
                    AddText(selected.Course?.CourseName);
                    AddButton(AppResources.Course, () => ViewModel.ShowCourseCommand.ExecuteCommand());
                    // The button appears only when there is a location, since the location state
                    // reads its Room.
                    if (selected.Location != null)
                        AddButton(AppResources.Location, ViewModel.ShowLocation);
                    AddButton(Resource.String.student_view_favourite, () =>
                    {
                        ViewModel.ToggleFavoriteCommand.Execute().Subscribe();
                        // Render runs right after the command starts, redrawing this exam without
                        // waiting for a ViewState change.
                        Render();
                    });
                    break;
                case ExamViewState.ShowLocation:
                    // A null Seat interpolates as empty: Room "B12" gives "B12 ", which is trimmed
                    // to "B12".
                    AddText($"{ViewModel.SelectedExam.Location.Room} {ViewModel.SelectedExam.Seat}".Trim());
                    ShowMap(ViewModel.SelectedExam.Location);
                    break;
                case ExamViewState.ShowCourse:
                    var course = ViewModel.StudyRoute.SelectedCourse;
                    AddText(course.Name);
                    foreach (var unit in course.Units)
                        AddText(unit.ComponentName);
                    break;
            }
        }

        /// <summary>
        /// Finished and upcoming exams use different item views, chosen by IsFinished.
        /// </summary>
        private Android.Views.View ExamView(ExamDtoViewModel exam) => exam.IsFinished
            ? new FinishedExamItemView(exam, this, Details).View
            : new UpcomingExamItemView(exam, this, Details).View;

        /// <summary>Back steps up through the exam, its location and course before the screen closes.</summary>
        public override void OnBackPressed()
        {
            // Only true lets the system close the screen; false keeps it open.
            if (ViewModel.GoBack())
                base.OnBackPressed();
        }
    }
}
