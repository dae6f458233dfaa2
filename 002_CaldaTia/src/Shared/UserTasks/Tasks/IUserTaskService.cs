/*
 * Task operations that each fill the request passed in: loading a task, deleting one, showing its
 * members, and setting up member removal or member editing.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskService
{
    Task LoadUserTask(IUserTaskRequest userTaskRequest);
    Task DeleteTask(IDeleteTaskRequest deleteTaskRequest);
    Task LoadTaskMembers(ITaskMembersViewRequest taskMembersViewRequest);
    Task LoadTaskMembersRemoval(ITaskMembersRemoveRequest taskMembersRemoveRequest);
    Task LoadTaskMembersEditing(IUserTaskMembersEditRequest userTaskMembersEditRequest);
}
