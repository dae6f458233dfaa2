/*
 * Collects a task list's menu sections by running every injected factory in ascending Sequence
 * order, so a factory with Sequence 1 comes before one with 2. The sections are returned in that
 * order, and any null a factory returns stays in the list.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.UserTasks.Menus.Factories;

public class UserTaskListMenuSectionProvider : IUserTaskListMenuSectionProvider
{
    private readonly IEnumerable<IUserTaskListMenuSectionFactory> _userTaskListMenuFactories;

    public UserTaskListMenuSectionProvider(IEnumerable<IUserTaskListMenuSectionFactory> userTaskListMenuFactories)
    {
        _userTaskListMenuFactories = userTaskListMenuFactories;
    }

    public List<MenuSection> Provide(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu)
    {
        return _userTaskListMenuFactories
            .OrderBy(f => f.Sequence)
            .Select(factory => factory.CreateSection(summary, userTaskListMenu)).ToList();
    }
}
