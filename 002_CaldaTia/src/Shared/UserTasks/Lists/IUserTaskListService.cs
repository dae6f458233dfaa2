/*
 * Task-list operations that report through the objects passed in. Tasks load into a list request,
 * while menu sections, edits and moves report to IUserTaskListMenu. Deletion goes through
 * IDeleteTaskListRequest, and a board's list positions come back as an int array.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Shared.UserTasks.Menus;

namespace CaldaTia.Shared.UserTasks.Lists;

public interface IUserTaskListService
{
    Task LoadUserTasks(IUserTaskListRequest userTaskListRequest);
    Task<List<MenuSection>> GetUserTaskList(int listId, IUserTaskListMenu userTaskListMenu);
    Task EditUserTaskList(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu);
    Task<int[]> GetUserTaskListPositions(int boardId);
    Task MoveUserTaskList(int boardId, int listId, int position, IUserTaskListMenu userTaskListMenu);
    Task DeleteTaskList(IDeleteTaskListRequest deleteTaskListRequest);
    Task PutUserTask(IUserTaskListRequest userTaskBoardRequest, string taskTitle, int listId);
}
