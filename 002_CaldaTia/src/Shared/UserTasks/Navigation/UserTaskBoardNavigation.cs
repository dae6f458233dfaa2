using StudentEngage.Models.Dtos.UserTasks;
namespace CaldaTia.Shared.UserTasks.Navigation;

/// <summary>
/// Picks the board's starting list, fills the request with it, and wires the next and previous
/// options to a navigation action.
/// </summary>
public class UserTaskBoardNavigation
{
    public async Task Initialize(int boardId, IEnumerable<UserTaskListDTO> userTasklists,
        IUserTaskBoardRequest userTaskBoardRequest, ITaskBoardNavigationObserver taskBoardNavigationObserver)
    {
        var userTaskLists = userTasklists.ToList();
        
        // The default must be chosen before its title and ID are copied onto the request.
        var defaultUserTaskList = SetDefaultTasks(userTaskLists, userTaskBoardRequest);
        userTaskBoardRequest.ListTitle = defaultUserTaskList.ListTitle;
        userTaskBoardRequest.ListId = defaultUserTaskList.ListId;
        userTaskBoardRequest.BoardId = boardId;
        
        // ensure options are set
        NavigationOptionsSetter.SetOptions(userTaskLists, userTaskBoardRequest);

        // The action keeps its own copy of the lists, so later changes to the caller's sequence do
        // not affect navigation.
        var action = new TaskListNavigationAction
        {
            UserTaskLists = userTaskLists.ToList(), 
            UserTaskBoardNavigationObserver = taskBoardNavigationObserver,
            UserTaskBoardRequest = userTaskBoardRequest
        };
        
        userTaskBoardRequest.BindOptionNext(action.SelectNextTaskList);
        userTaskBoardRequest.BindOptionPrevious(action.SelectPreviousTaskList);

        // The observer is notified last, after the options are bound.
        await taskBoardNavigationObserver.TaskListSelected(defaultUserTaskList.ListId);
    }

    /// <summary>
    /// Sets the default list (the one to display when this fragment first loads). It may have already been set via
    /// argument bundle (when this fragment was constructed with a list ID). Otherwise, set the default list to the
    /// first list.
    /// </summary>
    private static UserTaskListDTO SetDefaultTasks(IEnumerable<UserTaskListDTO> userTaskLists,
        IUserTaskBoardRequest userTaskBoardRequest)
    {
        var userTaskListsList = userTaskLists.ToList();

        // A requested ID that matches no list falls back to the list with the lowest position.
        if (userTaskBoardRequest.ListId != null)
        {
            var taskList = userTaskListsList.FirstOrDefault(l => l.ListId == userTaskBoardRequest.ListId);
            if (taskList != null) return taskList;
        }

        return userTaskListsList.OrderBy(l => l.Position).FirstOrDefault();
    }
}
