/*
 * Supports moving a task. It loads the board's lists into an editor for choosing a target list,
 * lists the positions present in a list, and sends the move to the API.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.UserTasks.Tasks
{
    public class UserTaskMoveService : IUserTaskMoveService
    {
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        /// <summary>
        /// listId is not read here. A null board returns without touching the request.
        /// </summary>
        public async Task LoadBoardListsForEditing(int boardId, int listId, IUserTaskRequest userTaskRequest)
        {
            var board = await TorrarelApi.GetBoardSummary(boardId);
            if (board == null) { return; }

            var userTaskBoardEditor =
                new CaldaTia.Core.UserTasks.Tasks.Editing.UserTaskBoardEditor{ UserTaskBoardSummary = board };
            userTaskRequest.SetUpUserTaskBoardEditor(userTaskBoardEditor);
            userTaskRequest.ShowBoardLists();
        }
        
        public async Task<int[]> LoadTaskPositionsForEditing(int listId)
        {
            var list = await TorrarelApi.GetUserTaskList(listId);
            if (list == null) { return new int[]{}; }

            // Tasks without a position are dropped and the rest sorted, so positions 3, null and 1
            // give [1, 3].
            return list.Tasks.OrderBy(t => t.Position).Where(t => t.Position.HasValue).Select(t => t.Position.Value).ToArray();
        }

        public async Task<bool> MoveUserTaskPosition(int boardId, int listId, int taskId, int position)
        {
            var userTaskMove = new UserTaskMoveDTO(taskId, boardId, listId, position);
            return await TorrarelApi.MoveUserTask(userTaskMove);
        }
    }
}
