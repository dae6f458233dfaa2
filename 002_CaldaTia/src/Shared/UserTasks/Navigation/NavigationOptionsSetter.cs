/*
 * Decides whether the board view may step to a previous or next task list. It sorts the lists by
 * Position, finds the request's list, and tells the request to show or hide each direction.
 */
using System.Collections.Generic;
using System.Linq;
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Navigation
{
    public static class NavigationOptionsSetter
    {
        public static void SetOptions(IEnumerable<UserTaskListDTO> taskLists, IUserTaskBoardRequest taskBoardRequest)
        {
            var tasks = taskLists.OrderBy(t => t.Position).ToList();

            for (var i = 0; i < tasks.Count; i++)
            {
                // If no list matches, no show or hide call is made, so both navigation states stay
                // as they were.
                if (tasks[i].ListId != taskBoardRequest.ListId) continue;
                
                if (i > 0)
                {
                    taskBoardRequest.ShowNavigationToPrevious();
                }
                else
                {
                    taskBoardRequest.HideNavigationToPrevious();
                }

                // With three lists, a match at index 1 shows next because 3 > 2, while index 2
                // hides it because 3 > 3 is false.
                if (tasks.Count > i + 1)
                {
                    taskBoardRequest.ShowNavigationToNext();
                }
                else
                {
                    taskBoardRequest.HideNavigationToNext();
                }

                break;
            }
        }
    }
}
