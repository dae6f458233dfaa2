/*
 * Receives Firebase instance-ID refresh events as an exported service. It reads the current token,
 * saves it in settings, flags the API so the token gets updated, and then re-registers
 * notifications with the application context.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Firebase.Iid;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.PushNotifications
{
	[Service(Exported = true)]
	[IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class FirebaseIIDService : FirebaseInstanceIdService
    {
		#region Constants

		const string Tag = "EngageFirebaseIIDService";

		#endregion

		private static TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;
		
		// Runs when the instance-ID token changes; the token is read fresh from FirebaseInstanceId
		// rather than passed in.
		public override void OnTokenRefresh()
		{
			var refreshedToken = FirebaseInstanceId.Instance.Token;

			Log.Debug(Tag, "Refreshed token received");
			SendRegistrationToServer(refreshedToken);
		}

		async void SendRegistrationToServer(string token)
		{
			SettingsHelper.Set(SettingKey.FirebaseToken, token);
			TorrarelApi.UpdateFirebaseTokenRequired = true;
			await Notifications.Register(global::Android.App.Application.Context);
		}
	}
}
