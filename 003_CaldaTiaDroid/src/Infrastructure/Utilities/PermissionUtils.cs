/*
 * Maps permission groups to the Android permissions and request codes they need on the running API
 * level, and checks or requests them for an activity. GetPermissionsByGroup picks an array by
 * SdkInt. PermissionGroupEnabled checks each permission in the array. When any is missing, it
 * starts a runtime request whose result arrives later through the activity's permission callback,
 * tagged with the code from GetRequestCodeByGroup. A group with no permissions on this API level
 * counts as granted.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class PermissionUtils
    {
        /// <summary>
        /// Request codes that tell the permission result callback which group the result belongs
        /// to.
        /// </summary>
        private const int RequestCameraId = 0;
        private const int RequestStorageId = 1;
        private const int RequestPostNotificationsId = 2;

        // Exists for readability and maintenance
        private static readonly string[] EmptyPerms = Array.Empty<string>();
        // API version >= 23 && <= 32
        private static readonly string[] CameraPermsApi23_32 = new[] {
            Android.Manifest.Permission.Camera, 
            Android.Manifest.Permission.WriteExternalStorage
        };
        // API version >= 33
        private static readonly string[] CameraPermsApi33 = new[] {
            Android.Manifest.Permission.Camera,
            Android.Manifest.Permission.ReadMediaImages,
            Android.Manifest.Permission.ReadMediaVideo
        };
        // API version >= 23 && <= 32
        private static readonly string[] StoragePermsApi22_32 = new[] {
            Android.Manifest.Permission.ReadExternalStorage,
            Android.Manifest.Permission.WriteExternalStorage
        };
        // API version >= 33
        private static readonly string[] StoragePermsApi33 = new[] {
            Android.Manifest.Permission.ReadMediaImages,
            Android.Manifest.Permission.ReadMediaVideo
        };
        // API version >= 33
        private static readonly string[] PostNotificationsPermsApi33 = new[] {
            Android.Manifest.Permission.PostNotifications
        };

        /// <summary>
        /// Read once when the class is first used, since the device API level does not change while
        /// the app runs.
        /// </summary>
        private static int SdkInt = (int)Build.VERSION.SdkInt;

        /// <summary>
        /// Unknown groups fall back to the camera code 0.
        /// </summary>
        public static int GetRequestCodeByGroup(PermissionGroup group)
        {
            switch (group)
            {
                case PermissionGroup.Camera:
                    return RequestCameraId;
                case PermissionGroup.Storage:
                    return RequestStorageId;
                case PermissionGroup.PostNotifications:
                    return RequestPostNotificationsId;
                default:
                    return RequestCameraId;
            }
        }

        /// <summary>
        /// Returns an empty array for camera and storage below API 23, where permissions are
        /// granted at install, and for notifications below API 33.
        /// </summary>
        public static string[] GetPermissionsByGroup(PermissionGroup group)
        {
            // 23+ request camera access
            if (group == PermissionGroup.Camera)
            {
                // API 33 replaced broad storage access with media-specific read permissions, so
                // camera use asks for those instead of write access.
                if (SdkInt >= 33) 
                {
                    return CameraPermsApi33;
                }
                else if (SdkInt >= 23)
                {
                    return CameraPermsApi23_32;
                }
            }

            if (group == PermissionGroup.Storage)
            {
                // 33+ requires media permissions. 32- requires storage permissions.
                if (SdkInt >= 33)
                {
                    return StoragePermsApi33;
                }
                else if (SdkInt >= 23)
                {
                    return StoragePermsApi22_32;
                }
            }

            if (group == PermissionGroup.PostNotifications)
            {
                // Only Api 33 and above requires notifications permissions
                if (SdkInt >= 33)
                {
                    return PostNotificationsPermsApi33;
                }
            }

            return EmptyPerms;
        }

        private static bool PermissionGroupEnabled(PermissionGroup group, Activity activity)
        {
            var perms = GetPermissionsByGroup(group);
            // There is nothing to ask for on this API level, so the group counts as enabled.
            if (perms.Length == 0)
                return true;

            var result = true;

            foreach (var p in perms)
            {
                // Every permission must be granted. A single denial makes the result false.
                result &= activity.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted;
            }

            // Do not request for notifications, user will see this from the phone setup
            var condition = !result && group != PermissionGroup.PostNotifications;
            // The request is asynchronous, so this call still returns false and the outcome
            // arrives in the permission result callback. Notifications are only checked, never
            // requested.
            if (condition == true)
            {
                activity.RequestPermissions(perms, GetRequestCodeByGroup(group));
            }

            return result;
        }

        /// <summary>
        /// Each public wrapper fixes the group. A false result means a request may have been
        /// started.
        /// </summary>
        public static bool CameraPermissionEnabled(Activity activity)
        {
            return PermissionGroupEnabled(PermissionGroup.Camera, activity);
        }

        public static string[] GetCameraPermissions()
        {
            return GetPermissionsByGroup(PermissionGroup.Camera);
        }

        public static bool StoragePermissionEnabled(Activity activity)
        {
            return PermissionGroupEnabled(PermissionGroup.Storage, activity);
        }

        public static string[] GetStoragePermissions()
        {
            return GetPermissionsByGroup(PermissionGroup.Storage);
        }

        public static bool PostNotificationsPermissionEnabled(Activity activity)
        {
            return PermissionGroupEnabled(PermissionGroup.PostNotifications, activity);
        }

        public static string[] GetPostNotificationsPermissions()
        {
            return GetPermissionsByGroup(PermissionGroup.PostNotifications);
        }
    }
}
