/*
 * Stops online-status observing, unregisters the stored Firebase token with the server for
 * Android, and deletes the Firebase instance ID on a background thread because that call blocks.
 */
using System.Threading.Tasks;
using Firebase.Iid;
using StudentEngage.Models;
using CaldaTia.Core;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class LogoutHelper
    {
        public static void PlatformSpecificLogout()
        {
            IocCommon.OnlineIndicatorNotificationCenter.EndObserving();
            AppEnvironment.Current.TorrarelApi.UnregisterForNotifications(SettingsHelper.Get(SettingKey.FirebaseToken), MobileDeviceTypes.Android);
            Task.Run(() =>
            {
                FirebaseInstanceId.Instance.DeleteInstanceId();
            });
        }
    }
}
