using System.Threading.Tasks;
using Android.Content;
using Firebase.Iid;
using StudentEngage.Models;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.PushNotifications
{
    /// <summary>
    /// Push notifications: registering this device's Firebase token with the backend, and the
    /// screen a tapped notification opens.
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// Registers the device's token for the signed-in user. It is sent again only when the
        /// token changed (FirebaseIIDService sets UpdateFirebaseTokenRequired) or was never
        /// registered; signed out, or with no token yet, nothing is sent.
        /// </summary>
        public static async Task Register(Context context)
        {
            var environment = AppEnvironment.Current;
            if (environment == null || !environment.IsLoggedIn)
                return;

            var token = SettingsHelper.Get(SettingKey.FirebaseToken);
            if (string.IsNullOrEmpty(token))
                token = FirebaseInstanceId.Instance.Token;
            if (string.IsNullOrEmpty(token))
                return;

            var registeredToken = SettingsHelper.Get(SettingKey.PushMessageRegistration);
            if (registeredToken == token && !TorrarelApi.UpdateFirebaseTokenRequired)
                return;

            var registered = await environment.TorrarelApi.RegisterForNotificationsV2(token, MobileDeviceTypes.Android, environment.GetDeviceInfo());
            if (registered)
            {
                SettingsHelper.Set(SettingKey.FirebaseToken, token);
                SettingsHelper.Set(SettingKey.PushMessageRegistration, token);
                TorrarelApi.UpdateFirebaseTokenRequired = false;
            }
        }

        /// <summary>
        /// The screen to open for a tapped notification of the given context, or null when the
        /// context names no screen. No notification context maps to a screen of this app yet, so
        /// this is null for every context.
        /// </summary>
        public static Intent CreateNavigateToIntent(Context context, string notificationContext, string notificationContextId)
        {
            return null;
        }
    }
}
