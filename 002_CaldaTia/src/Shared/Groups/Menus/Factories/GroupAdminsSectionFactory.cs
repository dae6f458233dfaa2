/*
 * Builds the group menu's admin section, with items to add admins, remove admins and delete the
 * group. It is produced only when the menu's IsAdmin flag and UserRoleHelper.CanAdminGroups are
 * both true; otherwise CreateSection returns null. Sequence 4 is this factory's ordering key among
 * IGroupMenuSectionFactory implementations. Each item's action calls back into the IGroupMenu
 * passed in.
 */
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Groups.Menus.Factories;

public class GroupAdminsSectionFactory : IGroupMenuSectionFactory
{
    public int Sequence => 4;

    public MenuSection CreateSection(IGroupMenu groupMenu)
    {
        // Both the per-group flag and the role check must hold, and failing either yields null
        // rather than an empty section.
        if (!groupMenu.IsAdmin || !UserRoleHelper.CanAdminGroups) return null;
        return new MenuSection
        {
            Label = GroupAdminsSectionLabel,
            Items = new List<MenuItem>
            {
                new()
                {
                    Label = AddAdminsLabel,
                    Action = () => groupMenu.GoToAddAdmins()
                },
                new()
                {
                    Label = RemoveAdminsLabel,
                    Action = () => groupMenu.GoToRemoveAdmins()
                },
                new()
                {
                    Label = DeleteGroupLabel,
                    Action = () => groupMenu.ShowDeleteGroupAlert()
                }
            }
        };
    }

    /// <summary>
    /// The labels are public instance fields. They are read from AppResources once, when the
    /// factory is constructed, not on each CreateSection call.
    /// </summary>
    public string GroupAdminsSectionLabel = AppResources.GroupAdmins;
    public string AddAdminsLabel = AppResources.AddGroupAdmins;
    public string RemoveAdminsLabel = AppResources.RemoveGroupAdmins;
    public string DeleteGroupLabel = AppResources.DeleteGroup;
}
