/*
 * Prepares a request for editing one field of a task. Each method loads the task by id, wraps it
 * in a new editor, and hands that editor to the request, so later saves go through it. It then
 * fills in the current title or description as the starting text.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Shared.UserTasks.Tasks.Editing;

namespace CaldaTia.Shared.UserTasks.Tasks
{
    public class UserTaskEditService : IUserTaskEditService
    {
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public async Task LoadUserTaskForTitleEditing(int taskId, IUserTaskEditTitleRequest request)
        {
            var userTask = await TorrarelApi.GetUserTask(taskId);
            var userTaskEditor = new UserTaskEditor{ UserTask = userTask };
            request.SetUpEditTaskEditor(userTaskEditor);
            request.SetTitle(userTask.Title);
        }

        public async Task LoadUserTaskForDescriptionEditing(int taskId, IUserTaskEditDescriptionRequest request)
        {
            var userTask = await TorrarelApi.GetUserTask(taskId);
            var userTaskEditor = new UserTaskEditor{ UserTask = userTask };
            request.SetUpEditTaskEditor(userTaskEditor);
            request.SetDescription(userTask.Description);
        }
    }
}
