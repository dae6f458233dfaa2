/*
 * Timetable screen states; None is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.TimeTable;

public enum TimeTablesViewState{
    None,   
    LoadingError,
    ShowList,
    ShowDetails,
    ShowLocation,
}
