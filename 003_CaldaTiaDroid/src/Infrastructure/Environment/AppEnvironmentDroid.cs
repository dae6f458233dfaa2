/*
 * Android side of the shared app environment: Init starts App Center analytics and crash reporting
 * from the settings, then builds the environment instance, passing every shared service to the
 * base constructor. Current returns that instance typed for Android, so platform code can reach
 * the Picasso image loader, the activity mediator and the accessibility check. Each instance also
 * owns a push notification handler and can describe the device as a JSON summary. Init has to run
 * before Current is read.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views.Accessibility;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.Devices;
using Newtonsoft.Json.Linq;
using Plugin.CurrentActivity;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Network;
using CaldaTia.Core.Settings;
using CaldaTia.Droid.Infrastructure.AuthImageLoader;

namespace CaldaTia.Droid.Infrastructure.Environment
{
    public class AppEnvironmentDroid : AppEnvironment
    {

        public PicassoService PicassoService => PicassoService.Instance;

        /// <summary>
        /// Hides the base Current with an explicit downcast, so it yields null while no environment
        /// exists and throws InvalidCastException if Current holds a different AppEnvironment
        /// subtype.
        /// </summary>
        public static new AppEnvironmentDroid Current => (AppEnvironmentDroid)AppEnvironment.Current;

        /// <summary>
        /// True only when the accessibility manager exists, is enabled and has touch exploration
        /// on, which is the case while a screen reader speaks the items under the finger; any other
        /// combination, including a null manager, gives false.
        /// </summary>
        public bool IsAccessibilityServiceEnabled
        {
            get
            {
                AccessibilityManager am = (AccessibilityManager)CrossCurrentActivity.Current.Activity.GetSystemService(Context.AccessibilityService);
                if (am != null && am.IsEnabled == true && am.IsTouchExplorationEnabled == true)
                {
                    return true;
                }
                return false;
            }
        }

        public ActivityMediator Mediator { get; } = new ActivityMediator();

        private AppEnvironmentDroid(
            ITorrarelApiProvider apiProvider, 
            IDialogService dialogService, 
            IKeyValueStore secureStore, 
            Settings settings, 
            CaldaTia.Environment.IErrorDialogService errorDialogService, 
            IDispatcherInvoker runOnUiThread, 
            IApplicationContext appContext, 
            INavigationService navigationService,
            Func <ITorrarelApiClient> torrarelApiClientProvider, 
            Action logoutAction) : 
            base(apiProvider, dialogService, secureStore, settings, errorDialogService, runOnUiThread, appContext, navigationService, torrarelApiClientProvider, logoutAction) {
            // Each instance gets its own push notification handler, created after the base
            // constructor has run.
            NotificationHandler = new PushNotifications.NotificationHandler();
        }

        /// <summary>
        /// Creates the app's environment (it becomes Current) once App Center has started.
        /// </summary>
        public static new void Init(ITorrarelApiProvider apiProvider, IDialogService dialogService, IKeyValueStore secureStore, Settings settings, CaldaTia.Environment.IErrorDialogService errorDialogService, IDispatcherInvoker runOnUiThread,
            IApplicationContext appContext, INavigationService navigationService, Func<ITorrarelApiClient> torrarelApiClientProvider, Action logoutAction)
        {
            // App Center starts first so that Analytics and Crashes are already running while the
            // environment is being built.
            StartAppCenter(settings);
            new AppEnvironmentDroid(apiProvider, dialogService, secureStore, settings, errorDialogService, runOnUiThread, appContext, navigationService, torrarelApiClientProvider, logoutAction);
        }

        private static void StartAppCenter(Settings settings)
        {
            // A null or empty AppCenterAndroidGuid falls back to the fixed literal app secret, and
            // only the Analytics and Crashes services are started.
            AppCenter.Start(
                string.IsNullOrEmpty(settings.AppCenterAndroidGuid) ? "APP_CENTER_ANDROID_SECRET" : settings.AppCenterAndroidGuid, typeof(Analytics), typeof(Crashes));
        }

        public override string GetDeviceInfo()
        {
            // Flags of 0 ask the package manager for the basic package info only, which already
            // includes VersionName.
            PackageInfo packageInfo = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0);
            // Produces a JSON object string such as {"Device": "<model> by <manufacturer>",
            // "Device OS": "<platform> <version>", "Engage Ver": "<versionName>"}, where a missing
            // version name becomes an empty string.
            return new JObject(new JProperty("Device", DeviceInfo.Model + " by " + DeviceInfo.Manufacturer), new JProperty("Device OS", $"{DeviceInfo.Platform} {DeviceInfo.VersionString}"), new JProperty("Engage Ver", packageInfo.VersionName ?? "")).ToString();
        }
    }
}
