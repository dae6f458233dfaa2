/*
 * Copies the task's list id and board id onto the request, for the service that runs each task
 * setter in turn.
 */
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
    public class TaskRequestBoardListIdsSetter : ITaskRequestSetter
    {
        public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
        {
            userTaskRequest.ListId = userTask.ListId;
            userTaskRequest.BoardId = userTask.BoardId;
        }
    }
}
