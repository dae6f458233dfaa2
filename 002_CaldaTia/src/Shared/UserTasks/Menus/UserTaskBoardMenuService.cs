/*
 * Builds a task board's menu and adds new lists to it through TorrarelApi. GetMenu fetches the
 * board, writes its name onto the menu, and returns one section listing the lists by position with
 * an add-list item last. PutUserTaskList rejects an empty title locally. Otherwise it creates the
 * list and hands the menu a ready MenuItem that opens it; a null reply gives no callback.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Menus;

public class UserTaskBoardMenuService : IUserTaskBoardMenuService
{
    private TorrarelApi TorrarelApi
    {
        get { return AppEnvironment.Current.TorrarelApi; }
    }

    public async Task<List<MenuSection>> GetMenu(IUserTaskBoardMenu userTaskBoardMenu)
    {
        var userTaskBoardDTO = await TorrarelApi.GetBoardSummary(userTaskBoardMenu.BoardId);
        // A missing board returns an empty menu and leaves BoardName unchanged.
        if (userTaskBoardDTO == null) return new List<MenuSection>();
        
        userTaskBoardMenu.BoardName = userTaskBoardDTO.Name;
        
        return new List<MenuSection>
        {
            new MenuSection
            {
                Label = AppResources.TitleTaskLists,
                Items = GetMenuItems(userTaskBoardDTO.Lists, userTaskBoardMenu)
            }
        };
    }

    public async Task PutUserTaskList(IUserTaskBoardMenu userTaskBoardMenu, string listTitle, int boardId)
    {
        if (string.IsNullOrEmpty(listTitle))
        {
            userTaskBoardMenu.TaskListAddedError(AppResources.NoListTitleFoundMessage);
            return;
        }

        var summary = new UserTaskListDTO
        {
            ListTitle = listTitle
        };
		
        var userTaskListSummary = await TorrarelApi.PutUserTaskList(summary, boardId);
        if (userTaskListSummary == null) return;

        // The item uses the title and id from the API's reply, so its action opens the list just
        // created.
        var menuItem = new MenuItem
        {
            Label = userTaskListSummary.ListTitle,
            Action = () => userTaskBoardMenu.GoToTaskList(userTaskListSummary.ListId)
        };
        userTaskBoardMenu.TaskListAddedSuccess(menuItem);
    }

    private static List<MenuItem> GetMenuItems(IEnumerable<UserTaskListDTO> lists, IUserTaskBoardMenu userTaskBoardMenu)
    {
        // Lists are sorted ascending by Position, so positions 2, 0, 1 appear as 0, 1, 2, and the
        // add-list item is appended after them.
        var menuItems = lists.OrderBy(l => l.Position)
            .Select(summary => new MenuItem
            {
                Label = summary.ListTitle, Action = () => userTaskBoardMenu.GoToTaskList(summary.ListId)
            }).ToList();

        var addListItem = new MenuItem
        {
            Label = AppResources.TitleAddList,
            Action = userTaskBoardMenu.AddNewTaskList
        };
        menuItems.Add(addListItem);

        return menuItems;
    }
}
