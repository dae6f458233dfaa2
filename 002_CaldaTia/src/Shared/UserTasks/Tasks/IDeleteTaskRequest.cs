/*
 * Names a task with its board and list, and hears back after deletion.
 */
namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IDeleteTaskRequest
{
    int UserTaskId { get; }
    int BoardId { get; }
    int ListId { get; }
    void TaskHasBeenDeleted(int boardId,int listId);
}
