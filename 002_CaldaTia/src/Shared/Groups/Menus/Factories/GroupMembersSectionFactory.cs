/*
 * Builds the members section of a group menu, third by Sequence, and always returns a section.
 * Every user gets the view-members item. The invite and remove items are appended only when the
 * menu's IsAdmin flag and UserRoleHelper.CanAdminGroups both hold. Each item's action defers to
 * the IGroupMenu passed in.
 */
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Shared.Groups.Menus.Factories;

public class GroupMembersSectionFactory : IGroupMenuSectionFactory
{
    public int Sequence => 3;

    public MenuSection CreateSection(IGroupMenu groupMenu)
    {
        var section = new MenuSection
        {
            Label = GroupMemberSectionLabel,
            Items = new List<MenuItem>()
        };

        section.Items.Add(new MenuItem
        {
            Label = ViewMembersLabel,
            Action = () => groupMenu.GoToViewMembers()
        });

        // This is the same condition the admin and main sections use. For a non-admin the section
        // holds only the view item.
        if (groupMenu.IsAdmin && UserRoleHelper.CanAdminGroups)
        {
            section.Items.Add(new MenuItem
            {
                Label = AddMembersLabel,
                Action = () => groupMenu.GoToAddMembers()
            });

            section.Items.Add(new MenuItem
            {
                Label = RemoveMembersLabel,
                Action = () => groupMenu.GoToRemoveMembers()
            });
        }

        return section;
    }

    public string GroupMemberSectionLabel = AppResources.group_members_title;
    public string ViewMembersLabel = AppResources.ViewMembers;
    public string AddMembersLabel = AppResources.InviteUsers;
    public string RemoveMembersLabel = AppResources.RemoveMembers;
}
