// Stand-in for Android's activity manager / system UI: creates the [Application], starts activities
// from intents (by class), keeps the back stack, calls their lifecycle methods, feeds results back,
// and records what the screen shows besides views (dialogs, toasts, intents for other apps). It is the
// host API the Device (or a test) drives; everything runs on MainLoop.
using System;
using System.IO;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;

namespace Android.Host
{
    public static class ActivityHost
    {
        private static readonly List<Activity> Stack = new();
        private static readonly List<Dialog> OpenDialogs = new();
        private static readonly List<string> ToastLog = new();
        private static readonly List<Intent> External = new();
        private static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> Receivers = new();
        private static readonly Dictionary<string, Permission> PermissionMap = new();

        /// <summary>The app's package name (Context.PackageName).</summary>
        public static string PackageName { get; set; } = "com.caldatia.droid";
        public static string VersionName { get; set; } = "1.0";
        public static int VersionCode { get; set; } = 1;

        /// <summary>Where the app's files, caches, shared preferences and "external storage" live.</summary>
        public static string DataDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "caldatia-device");

        /// <summary>The answer to permission checks and requests not set in Permissions (default: granted).</summary>
        public static Permission DefaultPermission { get; set; } = Permission.Granted;
        public static Permission GetPermission(string permission) => PermissionMap.TryGetValue(permission ?? "", out var p) ? p : DefaultPermission;

        /// <summary>Answers StartActivityForResult for intents no app activity handles (camera, gallery, browser ...). Default: Canceled.</summary>
        public static Func<Intent, (Result ResultCode, Intent Data)> ExternalActivityHandler { get; set; }

        public static Application Application { get; private set; }

        /// <summary>The activity on top (not finishing), or null.</summary>
        public static Activity Current => Stack.LastOrDefault(a => !a.IsFinishing);

        /// <summary>Dialogs showing, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs => OpenDialogs.ToList();
        public static Dialog TopDialog => OpenDialogs.LastOrDefault();

        /// <summary>Toasts shown since the last call.</summary>
        public static List<string> TakeToasts()
        {
            lock (ToastLog)
            {
                var t = ToastLog.Skip(_toastsTaken).ToList();
                _toastsTaken = ToastLog.Count;
                return t;
            }
        }
        private static int _toastsTaken;

        /// <summary>Intents started for other apps (browser, mail, camera ...), in order.</summary>
        public static IReadOnlyList<Intent> ExternalIntents => External.ToList();

        /// <summary>The other app in front (the last intent for one, the browser's page ...) until back; null: the app is.</summary>
        public static Intent OpenedExternal { get; private set; }
        private static (Activity Caller, int RequestCode, Result Code)? _externalResult;

        /// <summary>Raised on each lifecycle step: (activity, "OnCreate" | "OnStart" | "OnResume" | "OnPause" | "OnStop" | "OnDestroy").</summary>
        public static event Action<Activity, string> Lifecycle;

        /// <summary>Creates the app's Application class (the one marked [Application], else Android.App.Application) and calls OnCreate.</summary>
        public static Application StartApplication(Assembly appAssembly)
        {
            var type = appAssembly.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<ApplicationAttribute>() != null)
                       ?? appAssembly.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract)
                       ?? typeof(Application);
            return StartApplication(type);
        }

        public static Application StartApplication(Type applicationType)
        {
            if (!MainLoop.Current.IsInstalled) MainLoop.Current.Install();
            ResourceRegistry.EnsureRegistered();
            var ctor = applicationType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            Application app = ctor != null
                ? (Application)ctor.Invoke(null)
                : (Application)applicationType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null)
                    .Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
            Application = app;
            app.DoAttachBaseContext(null);
            app.OnCreate();
            return app;
        }

        /// <summary>The activity marked [Activity(MainLauncher = true)] in the assembly.</summary>
        public static Type FindLauncherActivity(Assembly appAssembly) =>
            appAssembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
            ?? throw new InvalidOperationException($"No [Activity(MainLauncher = true)] in {appAssembly.GetName().Name}");

        /// <summary>
        /// Starts the app as the launcher does: installs the main loop on this thread, creates the
        /// Application (if not yet), then starts the MainLauncher activity. Pump MainLoop afterwards.
        /// </summary>
        public static void Launch(Assembly appAssembly)
        {
            MainLoop.Current.Install();
            if (Application == null) StartApplication(appAssembly);
            var intent = new Intent(Application, FindLauncherActivity(appAssembly)).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).AddFlags(ActivityFlags.NewTask);
            StartActivity(Application, intent, -1, null);
        }

        /// <summary>Destroys every activity, closes dialogs, forgets the Application and clears the main loop (a process restart; files stay).</summary>
        public static void Reset()
        {
            foreach (var a in Stack.ToArray().Reverse()) { try { a.PerformDestroy(); } catch { } }
            Stack.Clear();
            OpenDialogs.Clear();
            Pickers.Reset();
            lock (ToastLog) { ToastLog.Clear(); _toastsTaken = 0; }
            External.Clear();
            OpenedExternal = null;
            _externalResult = null;
            Receivers.Clear();
            Application?.OnTerminate();
            Application = null;
            MainLoop.Current.Clear();
        }

        // ---- actions the Device takes ----

        /// <summary>The back key: leaves the other app in front (OpenedExternal), else cancels the top dialog if one shows, else calls the activity's OnBackPressed.</summary>
        public static bool PressBack()
        {
            if (OpenedExternal != null)
            {
                CloseExternal();
                return true;
            }
            if (TopDialog is { } d) return d.OnBackPressedHost();
            var a = Current;
            if (a == null) return false;
            a.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
            return true;
        }

        /// <summary>The activity's options menu (OnCreateOptionsMenu, then OnPrepareOptionsMenu).</summary>
        public static Menu GetOptionsMenu(Activity activity = null)
        {
            activity ??= Current;
            if (activity == null) return null;
            if (activity.OptionsMenu == null || activity.OptionsMenuInvalid)
            {
                var menu = new Menu();
                activity.OptionsMenu = activity.DispatchCreateOptionsMenu(menu) ? menu : new Menu();
                activity.OptionsMenuInvalid = false;
            }
            activity.OnPrepareOptionsMenu(activity.OptionsMenu);
            return activity.OptionsMenu;
        }

        /// <summary>Picks an options-menu item (OnOptionsItemSelected on the activity, then its fragments).</summary>
        public static bool SelectOptionsItem(IMenuItem item, Activity activity = null)
        {
            activity ??= Current;
            return activity != null && item != null && item.IsEnabled && activity.DispatchOptionsItemSelected(item);
        }

        /// <summary>The toolbar's up/home button (android.R.id.home).</summary>
        public static bool PressUp(Activity activity = null)
        {
            activity ??= Current;
            if (activity == null) return false;
            var home = new Menu().Add(0, global::Android.Resource.Id.Home, 0, "Navigate up");
            return activity.DispatchOptionsItemSelected(home) || activity.OnNavigateUp();
        }

        // ---- called by the stand-in ----

        internal static void Notify(Activity a, string step)
        {
            if (a.Application is { } app)
            {
                foreach (var cb in app.LifecycleCallbacks.ToArray())
                {
                    switch (step)
                    {
                        case "OnCreate": cb.OnActivityCreated(a, null); break;
                        case "OnStart": cb.OnActivityStarted(a); break;
                        case "OnResume": cb.OnActivityResumed(a); break;
                        case "OnPause": cb.OnActivityPaused(a); break;
                        case "OnStop": cb.OnActivityStopped(a); break;
                        case "OnDestroy": cb.OnActivityDestroyed(a); break;
                    }
                }
            }
            Lifecycle?.Invoke(a, step);
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode, Activity caller)
        {
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            MainLoop.Current.Post(() => DoStart(intent, requestCode, caller));
        }

        private static void DoStart(Intent intent, int requestCode, Activity caller)
        {
            if (intent.ComponentType == null)
            {
                External.Add(intent);
                if (requestCode >= 0 && caller != null && !caller.IsDestroyed && ExternalActivityHandler == null && Pickers.TryOpen(intent, requestCode, caller))
                    return;
                OpenedExternal = intent;
                if (Browser.Handles(intent))
                {
                    OpenInBrowser(intent, requestCode, caller);
                    return;
                }
                if (requestCode >= 0 && caller != null && !caller.IsDestroyed)
                {
                    var (code, data) = ExternalActivityHandler?.Invoke(intent) ?? (Result.Canceled, null);
                    caller.QueueResult(requestCode, code, data);
                    if (caller.State == ActivityState.Resumed)
                    {
                        caller.PerformPause();
                        caller.PerformResume();
                    }
                    // Answered at once: the other app has closed again.
                    OpenedExternal = null;
                }
                return;
            }

            var type = intent.ComponentType;
            var flags = intent.Flags;
            var top = Current;

            if (flags.HasFlag(ActivityFlags.ClearTask) && flags.HasFlag(ActivityFlags.NewTask))
            {
                foreach (var a in Stack.ToArray().Reverse()) Destroy(a);
                top = null;
            }
            else if (flags.HasFlag(ActivityFlags.ClearTop) && Stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing) is { } existing)
            {
                foreach (var a in Stack.SkipWhile(a => a != existing).Skip(1).Reverse().ToArray()) Destroy(a);
                if (flags.HasFlag(ActivityFlags.SingleTop))
                {
                    existing.PerformNewIntent(intent);
                    existing.Intent = intent;
                    Resume(existing);
                    return;
                }
                Destroy(existing);
                top = Current;
            }
            else if (top != null && top.GetType() == type && (flags.HasFlag(ActivityFlags.SingleTop) || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop))
            {
                top.PerformPause();
                top.PerformNewIntent(intent);
                top.PerformResume();
                return;
            }

            var activity = (Activity)Activator.CreateInstance(type, nonPublic: true);
            activity.Attach(Application, intent);
            if (requestCode >= 0)
            {
                activity.ResultTarget = caller;
                activity.RequestCode = requestCode;
            }
            top?.PerformPause();
            Stack.Add(activity);
            var soft = type.GetCustomAttribute<ActivityAttribute>()?.WindowSoftInputMode ?? SoftInput.StateUnspecified;
            activity.Window.SetSoftInputMode(soft);
            activity.PerformCreate(null);
            // An activity that finishes in OnCreate is never started; the one below resumes when it is gone.
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformResume();
                top?.PerformStop();
            }
        }

        /// <summary>
        /// The browser loads the page; a redirect to the app's own scheme starts the activity that
        /// takes it (as a new task: one on top that is single-top gets OnNewIntent). Started for a
        /// result, the browser answers when it is left with back: Ok when its page loaded.
        /// </summary>
        private static void OpenInBrowser(Intent intent, int requestCode, Activity caller)
        {
            var (status, redirect) = Browser.Load(intent.Data.ToString());
            var back = redirect == null ? null : Net.Uri.Parse(redirect);
            if (back != null && Application != null && Browser.ActivityFor(Application.GetType().Assembly, back) is { } type)
            {
                OpenedExternal = null;
                DoStart(new Intent(Intent.ActionView, back) { ComponentType = type }.AddFlags(ActivityFlags.NewTask), -1, null);
                return;
            }
            if (requestCode >= 0 && caller != null)
                _externalResult = (caller, requestCode, status / 100 == 2 ? Result.Ok : Result.Canceled);
        }

        /// <summary>Back from the other app: the app is in front again and gets the answer it waits for.</summary>
        private static void CloseExternal()
        {
            OpenedExternal = null;
            if (_externalResult is not { } r) return;
            _externalResult = null;
            if (r.Caller.IsDestroyed) return;
            r.Caller.QueueResult(r.RequestCode, r.Code, null);
            if (r.Caller.State == ActivityState.Resumed)
            {
                r.Caller.PerformPause();
                r.Caller.PerformResume();
            }
        }

        private static void Resume(Activity a)
        {
            if (a.State == ActivityState.Stopped) a.PerformRestart();
            if (a.State != ActivityState.Resumed) a.PerformResume();
        }

        private static void Destroy(Activity a)
        {
            a.PerformDestroy();
            DismissDialogsOf(a);
            Stack.Remove(a);
        }

        internal static void ScheduleFinish(Activity activity) => MainLoop.Current.Post(() => DoFinish(activity));

        private static void DoFinish(Activity activity)
        {
            if (activity.IsDestroyed || !Stack.Contains(activity)) return;
            bool wasTop = Stack.SkipWhile(a => a != activity).Skip(1).All(a => a.IsFinishing);
            activity.PerformPause();
            Stack.Remove(activity);
            if (activity.ResultTarget is { } target && activity.RequestCode >= 0 && !target.IsDestroyed)
                target.QueueResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            if (wasTop && Current is { } below) Resume(below);
            activity.PerformStop();
            activity.PerformDestroy();
            DismissDialogsOf(activity);
        }

        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            MainLoop.Current.Post(() =>
            {
                if (!activity.IsDestroyed)
                    activity.PerformRequestPermissionsResult(requestCode, permissions, permissions.Select(GetPermission).ToArray());
            });
        }

        private static void DismissDialogsOf(Activity a)
        {
            foreach (var d in OpenDialogs.Where(d => d.Context == a).ToArray()) d.Dismiss();
        }

        internal static void DialogShown(Dialog d) { if (!OpenDialogs.Contains(d)) OpenDialogs.Add(d); }
        internal static void DialogDismissed(Dialog d) => OpenDialogs.Remove(d);
        internal static void ToastShown(string text) { lock (ToastLog) ToastLog.Add(text); }

        internal static void RegisterReceiver(Context c, BroadcastReceiver r, IntentFilter f) => Receivers.Add((c, r, f));
        internal static void UnregisterReceiver(BroadcastReceiver r) => Receivers.RemoveAll(x => x.Receiver == r);
    }
}
