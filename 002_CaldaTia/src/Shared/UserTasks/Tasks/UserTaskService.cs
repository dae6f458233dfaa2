/*
 * Loads tasks from the API and feeds them to request objects for display, member management and
 * deletion. For display, every injected setter is run in turn, each filling one part of the same
 * request. Member views get either the member list with profile navigation or a members editor. A
 * deletion is reported back only when it succeeds.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Shared.UserTasks.Tasks.Editing;
using CaldaTia.Shared.UserTasks.Tasks.RequestSetters;

namespace CaldaTia.Shared.UserTasks.Tasks
{
    public class UserTaskService : IUserTaskService
    {
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
        private readonly IEnumerable<ITaskRequestSetter> _taskRequestSetters;

        public UserTaskService(IEnumerable<ITaskRequestSetter> taskRequestSetters)
        {
            _taskRequestSetters = taskRequestSetters;
        }

        public async Task LoadUserTask(IUserTaskRequest userTaskRequest)
        {
            var userTask = await TorrarelApi.GetUserTask(userTaskRequest.UserTaskId);
            
            // Setters run in the order the enumerable yields them, and each gets the same task and
            // request.
            foreach (var taskRequestSetter in _taskRequestSetters)
            {
                taskRequestSetter.Set(userTask, userTaskRequest);
            }
        }

        public async Task DeleteTask(IDeleteTaskRequest deleteTaskRequest)
        {
            var isDeleted = await TorrarelApi.DeleteUserTask(deleteTaskRequest.UserTaskId);
            // The request is told only when the API reports success, and it receives its own board
            // and list ids back. A false result leaves it unnotified.
            if (isDeleted)
            {
                deleteTaskRequest.TaskHasBeenDeleted(deleteTaskRequest.BoardId, deleteTaskRequest.ListId);
            }
        }

        public async Task LoadTaskMembers(ITaskMembersViewRequest taskMembersViewRequest)
        {
            var userTask = await TorrarelApi.GetUserTask(taskMembersViewRequest.UserTaskId);
            
            // Tapping a member opens that user's profile by user id and display name.
            taskMembersViewRequest.ShowTaskMembers(userTask.Members,
                                    x =>
                                    {
                                        AppEnvironment.Current.NavigationService.NavigateToProfile(x.UserId, x.DisplayName);
                                    });
        }

        public async Task LoadTaskMembersRemoval(ITaskMembersRemoveRequest taskMembersRemoveRequest)
        {
            var userTask = await TorrarelApi.GetUserTask(taskMembersRemoveRequest.UserTaskId);
            // The editor wraps the freshly loaded task, and the request drives the removals
            // through it.
            var userTaskMembers = new UserTaskMembersEditor { UserTask = userTask };
            taskMembersRemoveRequest.SetUpTaskMembersRemoval(userTaskMembers);
        }

        public async Task LoadTaskMembersEditing(IUserTaskMembersEditRequest userTaskMembersEditRequest)
        {
            var userTask = await TorrarelApi.GetUserTask(userTaskMembersEditRequest.UserTaskId);
            var userTaskMembers = new UserTaskMembersEditor { UserTask = userTask };
            
            // The suggester is bound to the task's own board, so members are suggested from that
            // board, and it is given to the request together with the editor.
            var userTaskMembersSuggester = new MemberSearch.UserTaskMembersSuggester { BoardId = userTask.BoardId };
            
            userTaskMembersEditRequest.SetUpTaskMembersEditing(userTaskMembers, userTaskMembersSuggester);
        }
    }
}
