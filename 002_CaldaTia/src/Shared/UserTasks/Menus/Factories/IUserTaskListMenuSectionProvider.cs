/*
 * Builds the full list of menu sections for one task list summary and its menu.
 */
using System.Collections.Generic;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.UserTasks.Menus.Factories;

public interface IUserTaskListMenuSectionProvider
{
    List<MenuSection> Provide(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu);
}
