/*
 * Enumerates three permission categories as plain enum values, with no permission strings
 * attached.
 */
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public enum PermissionGroup
    {
        Camera,
        PostNotifications,
        Storage,
    }
}
