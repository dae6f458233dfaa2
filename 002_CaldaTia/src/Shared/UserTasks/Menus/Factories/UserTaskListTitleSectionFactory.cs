/*
 * Builds the task list menu's title section, first by Sequence, with one item showing the list's
 * title. Selecting it hands this same summary object to the menu's title editing, not a copy made
 * here.
 */
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.UserTasks.Menus.Factories;

public class UserTaskListTitleSectionFactory : IUserTaskListMenuSectionFactory
{
    public int Sequence => 1;

    public MenuSection CreateSection(UserTaskListDTO summary, IUserTaskListMenu userTaskListMenu)
    {
        return new MenuSection
        {
            Label = TitleSectionLabel,
            Items = new List<MenuItem>
            {
                new()
                {
                    Label = summary.ListTitle,
                    Action = () => userTaskListMenu.EditUserTaskListTitle(summary)
                }
            }
        };
    }

    public string TitleSectionLabel = AppResources.Title;
}
