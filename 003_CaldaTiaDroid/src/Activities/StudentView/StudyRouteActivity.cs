/*
 * Redraws through Render when ViewState or IsDataLoaded changes, and starts loading at the end of
 * OnCreate, after that subscription exists. Render first turns an overview with zero courses into
 * NoData and then draws one state. That state is one of: course rows that open a course; a course
 * with groups, tutors and buttons for units, location and favourite; unit rows that open a unit; a
 * unit with its assignments and competencies; or a map. The view model keeps the selected course
 * and unit.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using CaldaTia.Core.ViewModels.StudyRoute;
using CaldaTia.Droid.Views.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.StudentView
{
    /// <summary>
    /// My study route: the courses; a course with its groups, tutors, units, location and favourite
    /// mark; a unit with its assignments and competencies. Without any course the no-data message
    /// shows.
    /// </summary>
    [Activity(Label = "Study route", ScreenOrientation = ScreenOrientation.Portrait)]
    public class StudyRouteActivity : StudentViewActivityBase<StudyRouteViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState, new StudyRouteViewModel());
            // IsDataLoaded is watched too, so the no-data message can appear when loading ends
            // even if the state does not change.
            this.WhenAnyValue(x => x.ViewModel.ViewState, x => x.ViewModel.IsDataLoaded).Subscribe(_ => Render());
            ViewModel.ExecuteLoadCommand();
        }

        private void Render()
        {
            var state = ViewModel.ViewState;
            // For example, ShowOverview with 0 courses becomes NoData, and no rows are drawn.
            if (state == StudyRouteViewState.ShowOverview && ViewModel.StudyRoute?.Courses.Count == 0)
                state = StudyRouteViewState.NoData;
            // The no-data text waits for IsDataLoaded, so a NoData state before loading ends shows
            // an empty screen.
            Clear(state == StudyRouteViewState.LoadingError ? AppResources.ErrorRetrievingServerData
                : state == StudyRouteViewState.NoData && ViewModel.IsDataLoaded ? GetString(Resource.String.student_view_no_study_route) : null);
            // Read once here; the course, unit-list and location states all draw from it.
            var course = ViewModel.SelectedCourse;
            switch (state)
            {
                case StudyRouteViewState.ShowOverview:
                    foreach (var each in ViewModel.StudyRoute.Courses)
                        AddRow(new StudyRouteCourseItemView(each, this, Details).View, () => ViewModel.ShowCourse(each));
                    break;
                case StudyRouteViewState.ShowCourse:
                    AddRow(new StudyRouteCourseItemView(course, this, Details).View);
                    foreach (var group in course.Groups)
                        AddRow(new StudyRouteCourseGroupsItemView(group, this, Details).View);
                    foreach (var tutor in course.Tutors)
                        AddRow(new ContactTutorsItemView(tutor, this, Details).View);
                    AddButton(Resource.String.student_view_units, ViewModel.ShowUnitList);
                    // The button is shown only when there is a location, since the location state
                    // maps course.Location.
                    if (course.Location != null)
                        AddButton(AppResources.Location, ViewModel.ShowCourseLocation);
                    AddButton(Resource.String.student_view_favourite, () =>
                    {
                        ViewModel.ToggleFavoriteCommand.Execute().Subscribe();
                        // Redraws straight away rather than waiting for a ViewState change.
                        Render();
                    });
                    break;
                case StudyRouteViewState.ShowUnitList:
                    foreach (var unit in course.Units)
                        AddRow(new StudyRouteUnitItemView(unit, this, Details).View, () => ViewModel.ShowUnit(unit));
                    break;
                case StudyRouteViewState.ShowUnit:
                    // The unit's row is followed by its assignment and competency rows, none of
                    // which can be tapped.
                    AddRow(new StudyRouteUnitItemView(ViewModel.SelectedUnit, this, Details).View);
                    foreach (var assignment in ViewModel.SelectedUnit.Assignments)
                        AddRow(new StudyRouteUnitAssignmentItemView(assignment, this, Details).View);
                    foreach (var competency in ViewModel.SelectedUnit.Competencies)
                        AddRow(new StudyRouteCompetenciesItemView(competency, this, Details).View);
                    break;
                case StudyRouteViewState.ShowCourseLocation:
                    ShowMap(course.Location);
                    break;
            }
        }

        /// <summary>Back steps up through the unit, the units and the course before the screen closes.</summary>
        public override void OnBackPressed()
        {
            // Only true lets the system close the screen; false keeps it open.
            if (ViewModel.GoBack())
                base.OnBackPressed();
        }
    }
}
