using System;
using System.IO;
using Android.App;
using Android.Runtime;
using Plugin.CurrentActivity;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Network;
using CaldaTia.Core.Services.AnalyticsService;
using CaldaTia.Core.Services.AppUpgrade;
using CaldaTia.Core.Settings;
using CaldaTia.Droid.Infrastructure.Environment;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.Platform;

namespace CaldaTia.Droid
{
    /// <summary>
    /// The app's process start, before any screen: the databases go into the app's data folder,
    /// the chosen language is applied, and the app environment is created from settings.xml with
    /// the Android implementations of Core's services (App Center starts with it); a new version
    /// of the app clears the temp folder. The first screen is the MainLauncher activity,
    /// LoadInstitutionsActivity.
    /// </summary>
    [Application(Label = "Student Hub", AllowBackup = false)]
    public class MainApplication : Application
    {
        /// <summary>The process environment variable that, when set, replaces settings.xml's ApiUrl.</summary>
        public const string ApiUrlVariable = "CALDATIA_API_URL";

        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CrossCurrentActivity.Current.Init(this);

            // Settings (main.db3) stay; the cache (cache.db3) may be cleared by the system.
            var filesFolder = FilesDir.AbsolutePath;
            DataAccess.DbPathPersistant = Path.Combine(filesFolder, "main.db3");
            DataAccess.DbPathCache = Path.Combine(CacheDir.AbsolutePath, "cache.db3");

            AppEnvironment.LoadLanguageSetting();

            var settings = SettingsFactory.CreateSettings();
            // The stand-in phone (stubs/Device) and the tests start the server stand-in on a port of
            // their choosing and hand its address to the app here; settings.xml has the default. The
            // app's own addresses add "/" and the path to it (TorrarelApiClientCore.TorrarelRoot).
            var apiUrl = System.Environment.GetEnvironmentVariable(ApiUrlVariable);
            if (!string.IsNullOrEmpty(apiUrl))
            {
                settings.ApiUrl = apiUrl.TrimEnd('/');
            }
            var applicationContext = new DroidApplicationContext(this);

            AppEnvironmentDroid.Init(
                new TorrarelApiProvider(new TorrarelHttpClientFactory(), settings.ApiUrl),
                new DialogService(),
                new SecureKeyValueStore(Path.Combine(filesFolder, "secure_store.json")),
                settings,
                new ErrorDialogService(),
                new DispatcherInvoker(),
                applicationContext,
                new NavigationService(),
                () => new TorrarelApiClientCore(),
                LogoutHelper.PlatformSpecificLogout);

            // A new version clears what the old one left in the temp folder.
            new AppUpgradeService(applicationContext).CheckIfNewVersion();

            // Without an instrumentation key in the settings this leaves analytics off.
            _ = ApplicationInsightsService.Instance.InitialiseAsync(applicationContext.VersionNumber, null);
        }
    }
}
