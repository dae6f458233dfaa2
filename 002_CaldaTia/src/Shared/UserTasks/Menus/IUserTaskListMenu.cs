/*
 * Callbacks for editing a task list's title, showing move options at a position, and receiving
 * edit outcomes.
 */
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Menus;

public interface IUserTaskListMenu
{
    void EditUserTaskListTitle(UserTaskListDTO summary);
    void ShowMoveUserTaskListOptions(int position);
    void EditUserTaskListTitleError(string errorMessage);
    void EditUserTaskListSuccess();
}
