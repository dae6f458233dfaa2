/*
 * Names a board and a list, and is told the board id after deletion.
 */
namespace CaldaTia.Shared.UserTasks;

public interface IDeleteTaskListRequest
{
    int BoardId { get; }
    int ListId { get; }
    void TaskListHasBeenDeleted(int boardId);
}
