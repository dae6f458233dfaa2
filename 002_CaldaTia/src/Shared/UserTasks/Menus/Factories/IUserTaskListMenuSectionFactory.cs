/*
 * Builds one menu section from a task list summary and its menu, and reports an integer Sequence.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.UserTasks.Menus.Factories;

public interface IUserTaskListMenuSectionFactory
{
    int Sequence { get; }

    MenuSection CreateSection(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu);
}
