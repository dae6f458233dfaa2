/*
 * Receives a task's title and the editor to change it.
 */
using CaldaTia.Shared.UserTasks.Tasks.Editing;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskEditTitleRequest
{
    void SetTitle(string title);
    void SetUpEditTaskEditor(UserTaskEditor userTaskEditor);
}
