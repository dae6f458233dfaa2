/*
 * Receives a task's description and the editor to change it.
 */
using CaldaTia.Shared.UserTasks.Tasks.Editing;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskEditDescriptionRequest
{
    void SetDescription(string description);
    void SetUpEditTaskEditor(UserTaskEditor userTaskEditor);
}
