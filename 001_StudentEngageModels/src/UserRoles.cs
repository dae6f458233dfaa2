/*
 * Roles a user can hold, as numeric codes 1, 2, 4, 10, 11 and 12.
 */
using System;

namespace StudentEngage.Models
{
    [Flags]
    public enum UserRoles
    {
        User = 1,
        SuperAdmin = 2,
        Admin = 4,
        Staff = 10,
        CollegeAccount = 11,
        CollegePublicFeedAccount = 12
    }
}
