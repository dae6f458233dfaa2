using StudentEngage.Models;

namespace CaldaTia.Helpers;

/// <summary>
/// Reads a user role id (StudentEngage.Models.UserRoles). The ids are compared whole, not as flags,
/// because Staff (10) and the college accounts (11, 12) overlap the lower bits.
/// </summary>
public static class UserRoleHelpers
{
    public static bool IsStudent(int userRoleId)
    {
        return userRoleId == (int)UserRoles.User;
    }

    public static bool IsStaffOrAdmin(int userRoleId)
    {
        return userRoleId == (int)UserRoles.Staff
               || userRoleId == (int)UserRoles.Admin
               || userRoleId == (int)UserRoles.SuperAdmin;
    }
}
