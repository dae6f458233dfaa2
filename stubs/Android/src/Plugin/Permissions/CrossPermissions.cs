// Stand-in for Plugin.Permissions (the Plugin.Permissions package): CrossPermissions.Current,
// IPermissions, Permission and PermissionStatus. On Android the plugin asks the user through the
// system permission dialog; the stand-in phone's user grants every permission asked for, and the
// answer is remembered for the rest of the process, as Android remembers it for the app.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown = 0,
        Camera,
        Photos,
        Storage
    }

    public enum PermissionStatus
    {
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        /// <summary>
        /// The status now held, without asking the user: Unknown until the permission is requested.
        /// </summary>
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        /// <summary>
        /// Asks the user for each permission not yet granted; the result holds every one asked for.
        /// </summary>
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new PermissionsImplementation();
    }

    internal class PermissionsImplementation : IPermissions
    {
        private readonly ConcurrentDictionary<Permission, PermissionStatus> _statuses = new ConcurrentDictionary<Permission, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) =>
            Task.FromResult(_statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions ?? new Permission[0])
            {
                // The stand-in user answers "Allow"; an unknown permission cannot be granted.
                var status = permission == Permission.Unknown ? PermissionStatus.Unknown : PermissionStatus.Granted;
                _statuses[permission] = status;
                results[permission] = status;
            }
            return Task.FromResult(results);
        }
    }
}
