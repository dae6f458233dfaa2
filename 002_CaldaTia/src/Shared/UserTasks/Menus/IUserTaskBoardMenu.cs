/*
 * Takes a board name, gives BoardId, opens or adds lists, and hears whether adding a list
 * succeeded.
 */
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.UserTasks.Menus;

public interface IUserTaskBoardMenu
{
    string BoardName { set; }
    int BoardId { get; }
    void GoToTaskList(int listId);
    void AddNewTaskList();
    void TaskListAddedSuccess(MenuItem menuItem);
    void TaskListAddedError(string errorMessage);
}
