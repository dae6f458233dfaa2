/*
 * Loads a task board, by BoardId when the request has one and otherwise by GroupId. It then either
 * starts change observation and board navigation or reports that no task list exists. Both the
 * request and the observer learn the outcome. A Forbidden API reply aborts the current unit of
 * work instead of escaping.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Shared.UserTasks.Navigation;

namespace CaldaTia.Shared.UserTasks
{
    public class UserTaskBoardService : IUserTaskBoardService
    {
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
        private readonly UserTaskBoardNavigation _boardNavigation;
        
        public UserTaskBoardService(UserTaskBoardNavigation boardNavigation)
        {
            _boardNavigation = boardNavigation;
        }

        public async Task LoadBoard(IUserTaskBoardRequest userTaskBoardRequest, ITaskBoardNavigationObserver taskBoardNavigationObserver)
        {
            try
            {
                var board = userTaskBoardRequest.BoardId.HasValue ?
                                                     await TorrarelApi.GetBoardSummary(userTaskBoardRequest.BoardId.Value) :
                                                     await TorrarelApi.GetBoardSummaryForGroup(userTaskBoardRequest.GroupId);
            
                // A null board, null Lists or empty Lists all take the no-list branch. Observing
                // starts before navigation is initialized.
                if (board?.Lists != null && board.Lists.Any())
                {
                    userTaskBoardRequest.StartObservingTaskBoardChanges(board.BoardId);
                    await _boardNavigation.Initialize(board.BoardId, board.Lists, userTaskBoardRequest, taskBoardNavigationObserver);
                }
                else
                {
                    userTaskBoardRequest.NoTaskListWasFound();
                    taskBoardNavigationObserver.NoTaskListWasFound();
                }
        
                // A board without lists is still reported as loaded with its id and name; only a
                // null board skips this.
                if (board != null)
                {
                    taskBoardNavigationObserver.TaskBoardHasLoaded(board.BoardId, board.Name);
                }
            }
            catch (TorrarelApiException ex) when (ex.Response?.ResponseCode == Network.ResponseStatusCode.Forbidden)
            {
                // Only Forbidden responses are caught here, so other exceptions reach the caller.
                await AppEnvironment.Current.NavigationService.AbortUnitOfWork(ex);
            }
        }
    }
}
