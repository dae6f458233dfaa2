/*
 * Task board actions; None is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels;

public enum TaskBoardAction
{
    None,
    AddList,
    DeleteList,
    AddTaskToList
}
