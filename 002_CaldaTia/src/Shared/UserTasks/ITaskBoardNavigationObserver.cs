/*
 * Told when a board loads, when a list is selected asynchronously, or when no list is found.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.UserTasks;

public interface ITaskBoardNavigationObserver
{
    void TaskBoardHasLoaded(int boardId, string boardName);
    Task TaskListSelected(int listId);
    void NoTaskListWasFound();
}
