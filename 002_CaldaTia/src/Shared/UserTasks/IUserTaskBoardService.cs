/*
 * Loads a board for a request and reports navigation to the observer passed alongside it.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.UserTasks;

public interface IUserTaskBoardService
{
    System.Threading.Tasks.Task LoadBoard(IUserTaskBoardRequest userTaskBoardRequest, ITaskBoardNavigationObserver taskBoardNavigationObserver);
}
