/*
 * Works on one task board held in UserTaskBoardSummary, which must be set before any method is
 * called. Lists are addressed by their index after sorting by Position, so the titles offered to a
 * picker line up with the move call.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Core.UserTasks.Tasks.Editing
{
    public class UserTaskBoardEditor
    {
        public UserTaskBoardDTO UserTaskBoardSummary { get; set; }

        public TorrarelApi Client => AppEnvironment.Current.TorrarelApi;

        /// <summary>
        /// The index counts Lists ordered by Position, as in ProvideBoardListTitles. A value outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public async Task<bool> MoveUserTaskToDifferentList(int taskId, int positionOfSelectedListInBoardLists)
        {
            // Lists at positions 3, 1 and 2 sort to positions 1, 2, 3. Index 0 therefore selects
            // the list at position 1.
            var newListId = UserTaskBoardSummary.Lists.OrderBy(l => l.Position).ElementAt(positionOfSelectedListInBoardLists).ListId;

            var moveData = new UserTaskMoveDTO(taskId, UserTaskBoardSummary.BoardId, newListId, null);

            return await Client.MoveUserTask(moveData);
        }

        public string[] ProvideBoardListTitles()
        {
            string[] titlesList = 
                UserTaskBoardSummary
                .Lists
                .OrderBy(l => l.Position)
                .Select(l => l.ListTitle)
                .ToArray();

            return titlesList;
        }

        public string ProvideSelectedListTitle(int listId)
        {
            var selectedList = UserTaskBoardSummary.Lists.FirstOrDefault(l => l.ListId == listId);

            // Returns null when no list has the given id.
            return selectedList?.ListTitle;
        }
    }
}
