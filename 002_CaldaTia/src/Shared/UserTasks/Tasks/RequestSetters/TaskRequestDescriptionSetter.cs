/*
 * Passes the task's description to the request, together with a localized heading and the
 * request's own GoToEditDescription as the action.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Tasks.RequestSetters
{
    public class TaskRequestDescriptionSetter : ITaskRequestSetter
    {
        public void Set(UserTaskDTO userTask, IUserTaskRequest userTaskRequest)
        {
            userTaskRequest.SetDescription(Heading, userTask.Description, userTaskRequest.GoToEditDescription);
        }
       public string Heading = AppResources.Description;
    }
}
