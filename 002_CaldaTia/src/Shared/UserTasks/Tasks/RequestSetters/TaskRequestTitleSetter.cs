/*
 * Passes the task's title to the request, together with a localized heading and the request's
 * GoToEditTitle as the action.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
    public class TaskRequestTitleSetter : ITaskRequestSetter
    {
        public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
        {
            userTaskRequest.SetTitle(Heading, userTask.Title, userTaskRequest.GoToEditTitle);
        }
        public string Heading = AppResources.Title;
    }
}
