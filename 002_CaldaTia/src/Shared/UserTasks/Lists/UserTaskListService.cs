/*
 * Loads, edits, moves and deletes task lists and adds tasks to them through TorrarelApi. Outcomes
 * are reported through the request or menu object the caller passes in. A null reply or false
 * result gives no success callback and no error. Empty titles are rejected locally with a
 * localised error before any request is made. Menu sections for a list come from the injected
 * section provider.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.UserTasks.Menus;
using CaldaTia.Shared.UserTasks.Menus.Factories;

namespace CaldaTia.Shared.UserTasks.Lists;

public class UserTaskListService : IUserTaskListService
{
    private readonly IUserTaskListMenuSectionProvider _userTaskListMenuSectionProvider;

    private TorrarelApi TorrarelApi
    {
        get { return AppEnvironment.Current.TorrarelApi; }
    }

    public UserTaskListService(IUserTaskListMenuSectionProvider userTaskListMenuSectionProvider)
    {
        _userTaskListMenuSectionProvider = userTaskListMenuSectionProvider;
    }

    public async Task LoadUserTasks(IUserTaskListRequest userTaskListRequest)
    {
        // Without a list id there is nothing to load, and the request gets no callback.
        if (userTaskListRequest.ListId == null) return;

        var userTaskListSummary = await TorrarelApi.GetUserTaskList(userTaskListRequest.ListId.Value);
        if (userTaskListSummary == null) return;

        // The board id is taken from the fetched list, so the request holds the board the list
        // belongs to before its tasks are shown.
        userTaskListRequest.BoardId = userTaskListSummary.BoardId;
        // Tasks are shown in ascending Position order rather than in the order the reply holds
        // them.
        userTaskListRequest.ShowTasks(userTaskListSummary.Tasks.OrderBy(t => t.Position));
    }

    public async Task<List<MenuSection>> GetUserTaskList(int listId, IUserTaskListMenu userTaskListMenu)
    {
        var summary = await TorrarelApi.GetUserTaskListSummary(listId);
        // A missing summary yields an empty section list rather than null.
        return summary == null ? new List<MenuSection>() : _userTaskListMenuSectionProvider.Provide(summary, userTaskListMenu);
    }

    public async Task EditUserTaskList(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu)
    {
        // Only null or empty titles are refused here. A title made of spaces is sent on to the
        // API.
        if (string.IsNullOrEmpty(summary.ListTitle))
        {
            userTaskListMenu.EditUserTaskListTitleError(AppResources.EditUserTaskListNoTitleErrorMessage);
        }
        else if (await TorrarelApi.EditUserTaskList(summary)) userTaskListMenu.EditUserTaskListSuccess();
    }

    public async Task<int[]> GetUserTaskListPositions(int boardId)
    {
        var userTaskBoardDTO = await TorrarelApi.GetBoardSummary(boardId);
        // Returns the board's list positions in ascending order: lists at 3, 1, 2 give [1, 2, 3],
        // and a missing board gives an empty array.
        return userTaskBoardDTO == null ? new int[0] : userTaskBoardDTO.Lists.OrderBy(l => l.Position).Select(l => l.Position).ToArray();
    }

    public async Task MoveUserTaskList(int boardId, int listId, int position, IUserTaskListMenu userTaskListMenu)
    {
        var moveDto = new UserTaskListMoveDTO
        {
            BoardId = boardId,
            ListId = listId,
            Position = position
        };

        // A successful move reports through the same success callback used by title edits.
        if (await TorrarelApi.MoveUserTaskList(moveDto)) userTaskListMenu.EditUserTaskListSuccess();
    }

    public async Task DeleteTaskList(IDeleteTaskListRequest deleteTaskListRequest)
    {
        // The deleted callback receives the request's own BoardId.
        if (await TorrarelApi.DeleteUserTaskList(deleteTaskListRequest.ListId))
            deleteTaskListRequest.TaskListHasBeenDeleted(deleteTaskListRequest.BoardId);
    }

    public async Task PutUserTask(IUserTaskListRequest userTaskListRequest, string taskTitle, int listId)
    {
        if (string.IsNullOrEmpty(taskTitle))
        {
            userTaskListRequest.TaskAddedError(AppResources.NoTaskTitleFoundMessage);
            return;
        }

        // Only the title is set; every other task field keeps its default.
        var summary = new UserTaskSummaryDTO
        {
            Title = taskTitle
        };

        var userTaskSummary = await TorrarelApi.PutUserTask(summary, listId);
        // The success callback gets the summary returned by the API, not the one that was sent.
        if (userTaskSummary != null) userTaskListRequest.TaskAddedSuccess(userTaskSummary);
    }
}
