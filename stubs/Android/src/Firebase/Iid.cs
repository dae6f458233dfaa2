// Stand-in for Firebase.Iid (Xamarin.Firebase.Iid): this install's instance id token, made once and
// kept in the app's shared preferences; DeleteInstanceId forgets it (a new one is made on next use).
// FirebaseInstanceIdService is the service whose OnTokenRefresh the app overrides (nothing refreshes here).
using System;
using Android.App;

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        private const string Prefs = "firebase_iid";
        private const string Key = "token";

        private FirebaseInstanceId() { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        private static Android.Content.ISharedPreferences Store => (Application.Context ?? throw new InvalidOperationException("No Application is running")).GetSharedPreferences(Prefs, Android.Content.FileCreationMode.Private);

        public string Token
        {
            get
            {
                lock (Instance)
                {
                    var token = Store.GetString(Key, null);
                    if (token == null)
                    {
                        token = "stand-in-" + Guid.NewGuid().ToString("N");
                        Store.Edit().PutString(Key, token).Commit();
                    }
                    return token;
                }
            }
        }

        /// <summary>Deletes the token (blocking on a phone: callers run it off the main thread).</summary>
        public void DeleteInstanceId()
        {
            lock (Instance) Store.Edit().Remove(Key).Commit();
        }
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
    }
}

namespace Firebase
{
}
