/*
 * Holds a loaded task and saves title or description edits by changing that object and sending the
 * whole task to the API.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.UserTasks.Tasks.Editing
{
    public class UserTaskEditor
    {
        protected TorrarelApi Client => AppEnvironment.Current.TorrarelApi;
        public UserTaskDTO UserTask { get; set; }

        public async Task EditTitle(string title, IUserTaskEditorValidator userTaskEditorValidator)
        {
            // A null or empty title is never saved: the validator is notified and the task stays
            // unchanged.
            if (string.IsNullOrEmpty(title))
            {
                userTaskEditorValidator.TitleValidator();
                return;
            }

            UserTask.Title = title;
            await Client.EditUserTask(UserTask);
        }

        public async Task EditDescription(string description)
        {
            UserTask.Description = description;
            await Client.EditUserTask(UserTask);
        }
    }
}
