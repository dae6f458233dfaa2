/*
 * Drives the study route screen as a state machine over ViewState. Loading fetches at most one
 * route. The emptiness and error flags then pick the starting state, the Show methods move to
 * deeper views, and GoBack walks back up. Each ViewState change recomputes the toolbar title and
 * the favorite button visibility, so callers only change ViewState and the screen follows.
 * ShowCourse and ShowUnit set the selection before the state, so SelectedCourse or SelectedUnit is
 * ready when its view appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.StudyRoutes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.StudyRoute;
using CaldaTia.Core.Helper;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.StudyRoute;

public class StudyRouteViewModel : LoadableListViewModelBase<StudyRouteDtoViewModel, StudyRouteDTO>
{
    [Reactive]
    public StudyRouteViewState ViewState { get; set; }

    [Reactive]
    public StudyRouteDtoViewModel StudyRoute { get; set; }

    [Reactive]
    public StudyRouteCourseDtoViewModel SelectedCourse { get; set; }

    [Reactive]
    public StudyRouteUnitDtoViewModel SelectedUnit { get; set; }

    [Reactive]
    public bool IsFavoriteButtonVisible { get; set; }

    public ReactiveCommand<Unit, Unit> ToggleFavoriteCommand { get; }

    public StudyRouteViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        // The list is keyed by concatenating Attendance and AttendanceKpi, and every loaded DTO is
        // passed through Map so grades and favorites are filled in before it is used.
        SetUpDynamicData(x => x.Attendance + x.AttendanceKpi, y => Map(y));

        ToggleFavoriteCommand = ReactiveCommand.Create(ToggleFavorite);

        // The favorite button is visible only in ShowCourse, where a single course is selected.
        // States without a case here, such as ShowOverview, NoData or LoadingError, fall back to
        // the study route title.
        this.WhenAnyValue(x => x.ViewState).Subscribe(viewState =>
        {
            IsFavoriteButtonVisible = viewState == StudyRouteViewState.ShowCourse;

            switch (viewState)
            {
                case StudyRouteViewState.ShowCourse:
                    ToolBarTitle = AppResources.Course;
                    break;
                case StudyRouteViewState.ShowUnitList:
                    ToolBarTitle = AppResources.Modules;
                    break;
                case StudyRouteViewState.ShowCourseLocation:
                    ToolBarTitle = AppResources.Location;
                    break;
                case StudyRouteViewState.ShowUnit:
                    ToolBarTitle = AppResources.Unit;
                    break;
                default:
                    ToolBarTitle = AppResources.StudyRoute;
                    break;
            }
        });

        // GetItemsAsync returns at most one route, so the first item is the whole study route and
        // the screen opens on its overview.
        this.WhenAnyValue(x => x.IsEmpty).Subscribe(isEmpty =>
        {
            if (isEmpty)
            {
                ViewState = StudyRouteViewState.NoData;
            }
            else
            {
                StudyRoute = Items.FirstOrDefault();
                ViewState = StudyRouteViewState.ShowOverview;
            }
        });

        // Because of the Where filter, only a change to true moves the screen to LoadingError;
        // clearing the flag does not change ViewState here.
        this.WhenAnyValue(x => x.IsErrored).Where(error => error).Subscribe(error =>
        {
            ViewState = StudyRouteViewState.LoadingError;
        });
    }

    /// <summary>
    /// Toggles the course chosen by ShowCourse; StudyRoute must already be loaded.
    /// </summary>
    public void ToggleFavorite()
    {
        StudyRoute.Courses.ToggleFavorite(SelectedCourse);
    }

    public void ToggleFavorite(StudyRouteCourseDtoViewModel course)
    {
        StudyRoute.Courses.ToggleFavorite(course);
    }

    public void ShowCourse(StudyRouteCourseDtoViewModel course)
    {
        SelectedCourse = course;
        ViewState = StudyRouteViewState.ShowCourse;
    }

    public void ShowCourseLocation()
    {
        ViewState = StudyRouteViewState.ShowCourseLocation;
    }

    public void ShowUnit(StudyRouteUnitDtoViewModel unit)
    {
        SelectedUnit = unit;
        ViewState = StudyRouteViewState.ShowUnit;
    }

    public void ShowUnitList()
    {
        ViewState = StudyRouteViewState.ShowUnitList;
    }

    /// <summary>
    /// The service gets an empty request DTO and the "studyroutes" key. A non-null result is
    /// wrapped in a one-element array; otherwise null is returned to the base class.
    /// </summary>
    protected override async Task<IEnumerable<StudyRouteDTO>> GetItemsAsync(CancellationToken ct)
    {
        var input = new StudyRouteDTO();
        var studyRoute = await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask(input, "studyroutes", true);
        return studyRoute == null ? null : new[] { studyRoute };
    }

    /// <summary>
    /// Returns false when the back step stays on this screen. ShowCourseLocation and ShowUnitList
    /// return to ShowCourse, ShowCourse returns to ShowOverview, and ShowUnit returns to
    /// ShowUnitList. Any other state has no parent view and returns true. Example: from ShowUnit,
    /// two calls go to ShowUnitList and then ShowCourse, and both return false.
    /// </summary>
    public bool GoBack()
    {
        switch (ViewState)
        {
            case StudyRouteViewState.ShowCourseLocation:
                ViewState = StudyRouteViewState.ShowCourse;
                return false;
            case StudyRouteViewState.ShowCourse:
                ViewState = StudyRouteViewState.ShowOverview;
                return false;
            case StudyRouteViewState.ShowUnitList:
                ViewState = StudyRouteViewState.ShowCourse;
                return false;
            case StudyRouteViewState.ShowUnit:
                ViewState = StudyRouteViewState.ShowUnitList;
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Grades are loaded and course favorites are applied here, so both are already in place when
    /// the IsEmpty handler assigns StudyRoute.
    /// </summary>
    private StudyRouteDtoViewModel Map(StudyRouteDTO studyRoute)
    {
        var studyRouteViewModel = new StudyRouteDtoViewModel(studyRoute);
        studyRouteViewModel.LoadGrades();

        studyRouteViewModel.Courses.LoadFavorites();

        return studyRouteViewModel;
    }
}
