/*
 * Answers feature-visibility and user-interaction questions from the current AppEnvironment.
 * Feature flags go through HasPermission. Without Edge auth it grants almost everything; with Edge
 * auth it checks the EdgeRoles permission list. In both modes, CreatePages also consults the
 * cached home screen data. Interaction checks compare another user's roles with the configured
 * role list for that interaction.
 */
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;
using CaldaTia.Core.ViewModels.Home;

namespace CaldaTia.Core.Helper;

public static class UserRoleHelper
{
    private static AppEnvironment Current => AppEnvironment.Current;
    /// <summary>
    /// Null whenever EdgeRoles is null, which makes CanSearch and every interaction check return
    /// true.
    /// </summary>
    private static UserInteractionsDto? Interactions => Current.EdgeRoles?.Interactions;

    public static bool IsProfileImageEditable => HasPermission("ProfileImageEdit");
    public static bool IsProfileVisibilityVisible => HasPermission("ProfileVisibility");
    public static bool IsProfileDisplayNameEditVisible => HasPermission("ProfileDisplayName");
    public static bool IsProfileBioVisible => HasPermission("ProfileBio");
    public static bool IsSearchOpenGroupsVisible => HasPermission("SearchOpenGroups");
    public static bool IsSearchClosedGroupsVisible => HasPermission("SearchClosedGroups");
    /// <summary>
    /// True when either the open-group or closed-group search permission is granted.
    /// </summary>
    public static bool CanSearchGroup => IsSearchOpenGroupsVisible || IsSearchClosedGroupsVisible;
    public static bool IsEnablePagesVisible => HasPermission("EnablePages");
    public static bool IsEventsVisible => HasPermission("EnableEvents");
    public static bool IsBenefitsVisible => HasPermission("EnableBenefits");
    public static bool IsThingsToDoVisible => HasPermission("EnableThingsToDo");
    public static bool IsFeedPostButtonVisible => HasPermission("FeedPostButton");
    public static bool IsMasterAccountPostsVisible => HasPermission("MasterAccountPosts");
    public static bool IsCreateGroupsVisible => HasPermission("CreateGroups");
    public static bool CanAdminGroups => HasPermission("CanAdminGroups");
    public static bool IsCreatePagesVisible => HasPermission("CreatePages");
    public static bool IsLikePagesVisible => HasPermission("LikePages");
    public static bool IsMessagePagesVisible => HasPermission("MessagePages");
    public static bool IsPagesReadOnly => HasPermission("PagesReadOnly");
    /// <summary>
    /// Does not go through HasPermission and ignores IsEdgeAuth. It is true when no search list is
    /// configured; otherwise it is true only when the list has at least one entry.
    /// </summary>
    public static bool CanSearch => Interactions?.Search?.Any() ?? true;
    public static bool CanJoinEvents => HasPermission("JoinEvents");
    
    /// <summary>
    /// These overloads pass the role string and ";" to ToListWithDelimiter, then apply the same
    /// check as the list overloads below.
    /// </summary>
    public static bool CanConnect(string? edgeRoles) => CanInteract(edgeRoles.ToListWithDelimiter(";"), Interactions?.Connect);
    public static bool CanBlock(string? edgeRoles) => CanInteract(edgeRoles.ToListWithDelimiter(";"), Interactions?.Block);
    public static bool CanMessage(string? edgeRoles) => CanInteract(edgeRoles.ToListWithDelimiter(";"), Interactions?.Message);

    public static bool CanConnect(List<string>? edgeRoles) => CanInteract(edgeRoles, Interactions?.Connect);
    public static bool CanBlock(List<string>? edgeRoles) => CanInteract(edgeRoles, Interactions?.Block);
    public static bool CanMessage(List<string>? edgeRoles) => CanInteract(edgeRoles, Interactions?.Message);

    /// <summary>
    /// A "*" entry allows every role. Otherwise roles match ignoring case: allowed ["Student"] with
    /// roles ["STUDENT","Staff"] gives true, while null roles give false.
    /// </summary>
    private static bool CanInteract(List<string>? edgeRoles, List<string>? allowedRoles)
    {
        // Allow interaction by default if not configured
        return allowedRoles == null ||
               allowedRoles.Contains("*") ||
               (edgeRoles != null && allowedRoles.Intersect(edgeRoles, StringComparer.OrdinalIgnoreCase).Any());
    }

    private static bool HasPermission(string permission)
    {
        bool retVal = false;
        if (!AppEnvironment.Current.IsEdgeAuth)
        {
            // Without Edge auth, PagesReadOnly is always off. CreatePages depends on the cached
            // home DTO and is false if that is absent; every other permission is on.
            if (permission == "PagesReadOnly")
            {
                retVal = false;
            }
            else if (permission == "CreatePages")
            {
                retVal = HomeViewModel.GetCachedDto()?.Permissions?.CanCreatePage ?? false;
            }
            else
            {
                retVal = true;
            }
        }
        else
        {
            // A missing EdgeRoles or Permissions list grants the permission; otherwise the name
            // must be in that list.
            retVal = Current.EdgeRoles?.Permissions?.Contains(permission) ?? true;
            // Under Edge auth, CreatePages needs both the role permission and CanCreatePage from
            // the cached home DTO.
            if (permission == "CreatePages" && retVal)
            {
                retVal = HomeViewModel.GetCachedDto()?.Permissions?.CanCreatePage ?? false;
            }
        }

        // Every property read re-evaluates the permission and writes this line, so results are
        // never cached here.
        Dbg.Write($"UserRoleHelper {permission}:{retVal}");
        return retVal;
    }
}
