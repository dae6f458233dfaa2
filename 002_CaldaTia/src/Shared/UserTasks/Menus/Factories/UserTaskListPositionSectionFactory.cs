/*
 * Builds the task list menu's position section, second by Sequence. It holds one item labelled
 * with the list's current Position as a number, for example 3 shows as "3". Selecting the item
 * passes that position to the menu's move options.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Menus.Factories;

public class UserTaskListPositionSectionFactory : IUserTaskListMenuSectionFactory
{
    public int Sequence => 2;

    public MenuSection CreateSection(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu)
    {
        return new MenuSection
        {
            Label = PositionSectionLabel,
            Items = new List<MenuItem>
            {
                new()
                {
                    Label = summary.Position.ToString(),
                    Action = () => userTaskListMenu.ShowMoveUserTaskListOptions(summary.Position)
                }
            }
        };
    }

    public string PositionSectionLabel = AppResources.Position;
}
