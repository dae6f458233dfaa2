/*
 * Builds the first group menu section, headed by the group's own name, with a single edit-settings
 * item. Like the admin section, it returns null unless both the menu's IsAdmin and
 * UserRoleHelper.CanAdminGroups are true.
 */
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Groups.Menus.Factories;

public class MainSectionFactory : IGroupMenuSectionFactory
{
    public int Sequence => 1;

    public MenuSection CreateSection(IGroupMenu groupMenu)
    {
        if (!groupMenu.IsAdmin || !UserRoleHelper.CanAdminGroups) return null;
        return new MenuSection
        {
            Label = groupMenu.GroupName,
            Items = new List<MenuItem>
            {
                new()
                {
                    // This is the only item, and its action opens the group settings through the
                    // menu passed in.
                    Label = EditGroupSettingsLabel,
                    Action = () => groupMenu.GoToGroupSettings()
                }
            }
        };
    }

    public string EditGroupSettingsLabel = AppResources.EditGroup;
}
