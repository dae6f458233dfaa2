/*
 * Supplies a task id and receives the editor for removing its members.
 */
using CaldaTia.Shared.UserTasks.Tasks.Editing;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface ITaskMembersRemoveRequest
{
    void SetUpTaskMembersRemoval(UserTaskMembersEditor userTaskMembersEditor);
    int UserTaskId { get; }
}
