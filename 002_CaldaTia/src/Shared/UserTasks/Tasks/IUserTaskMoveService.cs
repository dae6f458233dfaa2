/*
 * Loads a board's lists into a task request and returns a list's task positions. It also moves a
 * task and returns whether the move succeeded.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskMoveService
{
    Task LoadBoardListsForEditing(int boardId, int listId, IUserTaskRequest userTaskRequest);
    Task<int[]> LoadTaskPositionsForEditing(int listId);
    Task<bool> MoveUserTaskPosition(int boardId, int listId, int taskId, int position);
}
