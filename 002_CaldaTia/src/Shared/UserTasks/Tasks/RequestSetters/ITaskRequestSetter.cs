/*
 * Fills a task request from a task DTO in a single Set call.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Shared.UserTasks.Tasks;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters;

public interface ITaskRequestSetter
{
    void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest);
}
