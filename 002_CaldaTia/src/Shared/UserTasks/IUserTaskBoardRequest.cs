/*
 * Passed to IUserTaskBoardService.LoadBoard. It supplies GroupId, holds a nullable BoardId and
 * ListId, and takes a list title. It also shows, hides and binds async next and previous
 * navigation, and starts change observation for a board.
 */
using System;

namespace CaldaTia.Shared.UserTasks;

public interface IUserTaskBoardRequest
{
    int GroupId { get; }
    int? BoardId { get; set; }
    string ListTitle { set; }
    int? ListId { get; set; }
    void ShowNavigationToNext();
    void ShowNavigationToPrevious();
    void HideNavigationToNext();
    void HideNavigationToPrevious();
    void BindOptionNext(Func<System.Threading.Tasks.Task> nextAction);
    void BindOptionPrevious(Func<System.Threading.Tasks.Task> previousAction);
    void StartObservingTaskBoardChanges(int boardId);
    void NoTaskListWasFound();
}
