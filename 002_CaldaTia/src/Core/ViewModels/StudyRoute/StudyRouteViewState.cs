/*
 * Study route screen states; None is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.StudyRoute;

public enum StudyRouteViewState
{
    None,
    LoadingError,
    NoData,
    ShowOverview,
    ShowCourse,
    ShowCourseLocation,
    ShowUnitList,
    ShowUnit
}
