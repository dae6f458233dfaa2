/*
 * Builds a board menu's sections and adds a titled list to a board; both report through the menu
 * passed in.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.UserTasks.Menus;

public interface IUserTaskBoardMenuService
{
    Task<List<MenuSection>> GetMenu(IUserTaskBoardMenu userTaskBoardMenu);
    Task PutUserTaskList(IUserTaskBoardMenu userTaskBoardMenu, string listTitle, int boardId);
}
