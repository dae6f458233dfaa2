/*
 * Moves a board's selection to the next or previous task list. Both directions share
 * SelectSuccessor: next walks the lists in ascending Position, previous in descending. It finds
 * the request's current ListId and takes the list after it in that walk. It then updates the
 * request's id and title, recomputes the navigation options and notifies the observer.
 */
using StudentEngage.Models.Dtos.UserTasks;
namespace CaldaTia.Shared.UserTasks.Navigation;

public class TaskListNavigationAction
{
    public IUserTaskBoardRequest UserTaskBoardRequest { get; set; }
    public List<UserTaskListDTO> UserTaskLists { get; set; }
    public ITaskBoardNavigationObserver UserTaskBoardNavigationObserver { get; set; }

    public async Task SelectNextTaskList()
    {
        var orderedUserTaskLists = UserTaskLists.OrderBy(l => l.Position);
        await SelectSuccessor(orderedUserTaskLists);
    }

    public async Task SelectPreviousTaskList()
    {
        var orderedUserTaskLists = UserTaskLists.OrderByDescending(l => l.Position);
        await SelectSuccessor(orderedUserTaskLists);
    }

    private async Task SelectSuccessor(IEnumerable<UserTaskListDTO> orderedUserTaskLists)
    {
        var enumerator = orderedUserTaskLists.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.ListId == UserTaskBoardRequest.ListId)
            {
                // This steps to the neighbour in the chosen direction: with positions 0, 1, 2 and
                // position 1 selected, next picks 2 and previous picks 0.
                enumerator.MoveNext();
                UserTaskBoardRequest.ListId = enumerator.Current.ListId;
                UserTaskBoardRequest.ListTitle = enumerator.Current.ListTitle;
                
                // The options are recomputed from the new selection before the observer is
                // notified.
                NavigationOptionsSetter.SetOptions(UserTaskLists, UserTaskBoardRequest);
                await UserTaskBoardNavigationObserver.TaskListSelected(enumerator.Current.ListId);
                break;
            }
        }
    }
}
