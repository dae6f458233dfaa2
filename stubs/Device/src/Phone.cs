// Stand-in for the phone that runs the app (stubs/Device): starts the app as Android's launcher does
// (the [Application] class, then the MainLauncher activity), pumps the one main loop, and carries out
// a person's actions typed as commands, one a line:
//   screen                  the current activity, its view tree, open dialogs and new toasts
//   tap ID                  taps the view with that id name (or, if no id matches, the view showing that text)
//   tap ID INDEX            taps the INDEX-th (from 0) of the views shown with that id, where they are no list
//   tap LISTID INDEX [ID]   taps row INDEX (from 0) of a list, or the view ID inside that row
//   type ID TEXT            types TEXT into the field (the rest of the line; "" for empty), then pauses as a person does
//   refresh ID              pulls to refresh (ID: the SwipeRefreshLayout or a view in it)
//   back                    the back key (leaves another app the app opened, else closes the top dialog first)
//   menu TITLE              picks an entry: options menu, drawer (opened first if closed), bottom or tab bar
//   dialog BUTTON           presses the top dialog's button (or picks its list item) with that text;
//                           on a time picker, dialog HH:MM sets the time it shows
//   swipe LISTID INDEX      swipes row INDEX of a list away (its ItemTouchHelper's swipe direction)
//   push CONTEXT CONTEXT_ID ID  taps a push notification: MainActivity gets the extras PN_CONTEXT,
//                           PN_CONTEXT_ID, PN_ID (OnNewIntent when it is open, else a new start)
//   pick PATH | pick cancel answers the open picker (camera, gallery, file chooser) with a file of this machine, or cancels it
//   quit
// Each command waits until the main loop and the work it started (posts, async methods, HTTP calls)
// are done, then answers with one line: "ok" or "error: reason". Tests drive a Phone in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Host;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.Navigation;

namespace CaldaTia.Device
{
    public sealed class Phone
    {
        private const string Marker = ".caldatia-device";
        private readonly Assembly _app;
        private readonly List<Exception> _crashes = new List<Exception>();

        /// <summary>A phone for the app in appAssembly (default: CaldaTia.Droid, 003).</summary>
        public Phone(Assembly appAssembly = null)
        {
            _app = appAssembly ?? typeof(CaldaTia.Droid.Resource).Assembly;
        }

        /// <summary>The default data folder: ~/.caldatia-device.</summary>
        public static string DefaultDataDirectory =>
            Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".caldatia-device");

        /// <summary>The app's data folder (files, SQLite databases, shared preferences, cache, the temp folder tmp).</summary>
        public string DataDirectory { get; private set; }

        /// <summary>How long a command waits for the app to become idle.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>Set by the quit command.</summary>
        public bool HasQuit { get; private set; }

        /// <summary>Exceptions the app threw (on a phone: crashes), oldest first.</summary>
        public IReadOnlyList<Exception> Crashes => _crashes;

        /// <summary>The activity on top, or null.</summary>
        public Android.App.Activity CurrentActivity => ActivityHost.Current;

        /// <summary>
        /// Starts the app on this thread, data kept in dataDir (default DefaultDataDirectory); reset first
        /// empties that folder. Waits until the app is idle; returns "ok" or "error: ...".
        /// A phone started before in this process is shut down first (its app's static state stays).
        /// </summary>
        public string Start(string dataDir = null, bool reset = false)
        {
            DataDirectory = Path.GetFullPath(dataDir ?? DefaultDataDirectory);
            if (reset) ResetDataDirectory(DataDirectory);
            Directory.CreateDirectory(DataDirectory);
            File.WriteAllText(Path.Combine(DataDirectory, Marker), "Data folder of the CaldaTia stand-in phone (stubs/Device).\n");

            if (ActivityHost.Application != null) ActivityHost.Reset();
            ActivityHost.DataDirectory = DataDirectory;
            // The app's temp folder (Path.GetTempPath) is its own, under its data folder, as Android
            // gives each app its cache folder; Stop gives the host its own back.
            _hostTemp ??= System.Environment.GetEnvironmentVariable("TMPDIR") ?? "";
            System.Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(Path.Combine(DataDirectory, "tmp")).FullName);
            ReadManifest();
            // On Android the process's home (UserProfile), where DataAccess keeps main.db3 and cache.db3,
            // is the app's files folder; here the process's home is the user's, so point DataAccess there.
            var files = Path.Combine(DataDirectory, "files");
            Directory.CreateDirectory(files);
            CaldaTia.Core.Environment.DataAccess.DbPathPersistant = Path.Combine(files, "main.db3");
            CaldaTia.Core.Environment.DataAccess.DbPathCache = Path.Combine(files, "cache.db3");
            // A reset is a fresh install: the app's in-memory cache of an earlier start in this process goes too.
            if (reset) CaldaTia.Core.Environment.DataAccess.DeleteDatabase();

            ResourceRegistry.EnsureRegistered();
            HasQuit = false;
            _idleBusyThreads = BusyPoolThreads();
            try
            {
                ActivityHost.Launch(_app);
            }
            catch (Exception e)
            {
                return Crashed(e);
            }
            return Settle(null);
        }

        /// <summary>Closes the app (activities destroyed, main loop cleared) and starts it again on the same data.</summary>
        public string Restart() => Start(DataDirectory);

        /// <summary>Closes the app: activities destroyed, dialogs closed, main loop cleared. Files stay.</summary>
        public void Stop()
        {
            try { ActivityHost.Reset(); }
            catch (Exception e) { Crashed(e); }
            if (_hostTemp != null) System.Environment.SetEnvironmentVariable("TMPDIR", _hostTemp.Length > 0 ? _hostTemp : null);
        }

        /// <summary>The host's TMPDIR before the app got its own temp folder ("" for none).</summary>
        private string _hostTemp;

        /// <summary>What the screen shows (and the toasts shown since the last look).</summary>
        public string Screen() => ScreenDump.Describe();

        /// <summary>Runs one command line; returns its output, whose last line is "ok" or "error: reason".</summary>
        public string Run(string line)
        {
            line = (line ?? "").Trim();
            _idleBusyThreads = BusyPoolThreads();
            if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal)) return "";
            var space = line.IndexOfAny(new[] { ' ', '\t' });
            var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            var args = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            if (verb == "quit" || verb == "exit") { HasQuit = true; return "ok"; }
            if (verb == "help") return Help + "ok";

            // Let whatever is still coming in land before acting on the screen (a crash meanwhile is reported first).
            var before = Settle(null);
            var prefix = before.StartsWith("error", StringComparison.Ordinal) ? before + "\n" : "";

            string error;
            try
            {
                error = verb switch
                {
                    "screen" => null,
                    "tap" => Tap(rest, args),
                    "type" => TypeInto(args, rest),
                    "enter" => args.Length == 1 ? Enter(args[0]) : "usage: enter ID",
                    "refresh" => args.Length == 1 ? Refresh(args[0]) : "usage: refresh ID",
                    "back" => ActivityHost.PressBack() ? null : "no activity",
                    "menu" => rest.Length > 0 ? SelectMenu(Unquote(rest)) : "usage: menu TITLE",
                    "dialog" => rest.Length > 0 ? DialogButton(Unquote(rest)) : "usage: dialog BUTTON",
                    "swipe" => args.Length == 2 && int.TryParse(args[1], out var row) ? Swipe(args[0], row) : "usage: swipe LISTID INDEX",
                    "push" => args.Length == 3 && int.TryParse(args[2], out var id) ? Push(args[0], args[1], id) : "usage: push CONTEXT CONTEXT_ID ID",
                    "pick" => rest.Length > 0 ? Pick(Unquote(rest)) : "usage: pick PATH | pick cancel",
                    _ => $"unknown command \"{verb}\" (commands: screen, tap, type, refresh, back, menu, dialog, swipe, push, pick, quit)"
                };
            }
            catch (Exception e)
            {
                Crashed(e);
                error = "the app crashed: " + Describe(e);
            }
            var result = Settle(error);
            // A search box searches once the typing pauses (the app throttles its text on a timer, off the
            // main loop): wait for the timer the typing started to fire (else a person's pause), then settle again.
            if (verb == "type" && error == null)
            {
                var end = _typingTimers > 0 ? _typed + MainLoop.Current.IdleHorizon : _typed + TypingPause;
                while (DateTime.UtcNow < end && (_typingTimers <= 0 || Timer.ActiveCount >= _typingTimers)) Thread.Sleep(20);
                result = Settle(null);
            }
            return prefix + (verb == "screen" ? Screen() + result : result);
        }

        public const string Help =
            "screen | tap ID [INDEX] | tap LISTID INDEX [ID] | type ID TEXT | enter ID | refresh ID | back | menu TITLE | dialog BUTTON | swipe LISTID INDEX | push CONTEXT CONTEXT_ID ID | pick PATH|cancel | quit\n";

        // ---- commands ----

        private static string Tap(string rest, string[] args)
        {
            if (args.Length == 0) return "usage: tap ID | tap LISTID INDEX [ID]";
            if (args.Length >= 2 && int.TryParse(args[1], out var index))
            {
                if (args.Length > 3) return "usage: tap LISTID INDEX [ID]";
                var found = ViewFinder.FindById(args[0]).ToList();
                if (found.Count == 0) return NoView(args[0]);
                if (found.OfType<IItemsView>().FirstOrDefault() is not { } list)
                {
                    // Not a list: the INDEX-th view shown with that id (a "see more" of each section).
                    if (args.Length > 2) return $"#{args[0]} is not a list";
                    return index >= 0 && index < found.Count ? TapView(found[index], $"#{args[0]} {index}") : $"#{args[0]} has no view {index} (views: {found.Count})";
                }
                if (index < 0 || index >= list.ItemCount) return $"#{args[0]} has no row {index} (rows: {list.ItemCount})";
                if (args.Length == 2) return list.TapItem(index) ? null : $"row {index} of #{args[0]} took no tap";
                var row = list.GetItemView(index);
                var inRow = row == null ? null : ViewFinder.FindById(args[2], row).FirstOrDefault();
                return inRow == null ? $"no view #{args[2]} in row {index} of #{args[0]}" : TapView(inRow, "#" + args[2]);
            }
            var text = Unquote(rest);
            var view = ViewFinder.FindById(text).FirstOrDefault();
            if (view != null) return TapView(view, "#" + text);
            view = ViewFinder.FindByText(text).FirstOrDefault();
            return view != null ? TapView(view, $"\"{text}\"") : NoView(text);
        }

        private static string TapView(View v, string name)
        {
            if (!v.IsShown) return name + " is not shown";
            if (!v.Enabled) return name + " is disabled";
            return ViewFinder.TapNearestClickable(v) ? null : $"nothing handles a tap on {name}";
        }

        private string TypeInto(string[] args, string rest)
        {
            if (args.Length == 0) return "usage: type ID TEXT";
            var id = args[0];
            var text = Unquote(rest.Substring(id.Length).Trim());
            var v = ViewFinder.FindById(id).FirstOrDefault();
            if (v == null) return NoView(id);
            if (v is not TextView field) return $"#{id} is a {v.GetType().Name}, not a text field";
            if (!field.IsShown) return $"#{id} is not shown";
            if (!field.Enabled) return $"#{id} is disabled";
            var timers = Timer.ActiveCount;
            _typed = DateTime.UtcNow;
            if (!field.TypeText(text)) return $"#{id} took no text";
            _typingTimers = Timer.ActiveCount > timers ? Timer.ActiveCount : 0;
            return null;
        }

        /// <summary>When the last text was typed, and the timer count once the typing started a timer (0: it started none).</summary>
        private DateTime _typed;
        private long _typingTimers;

        /// <summary>The keyboard's action key (search, done) in a field.</summary>
        private static string Enter(string id)
        {
            if (ViewFinder.FindById(id).FirstOrDefault() is not TextView field) return NoView(id);
            return field.PressImeAction() ? null : $"#{id} took no action key";
        }

        private static string Refresh(string id)
        {
            var v = ViewFinder.FindById(id).FirstOrDefault();
            if (v == null) return NoView(id);
            var swipe = Ancestors(v).OfType<SwipeRefreshLayout>().FirstOrDefault()
                        ?? ViewFinder.Shown(v).OfType<SwipeRefreshLayout>().FirstOrDefault();
            if (swipe == null) return $"#{id} cannot be pulled to refresh";
            return swipe.PullToRefresh() ? null : $"#{id} took no pull (disabled or already refreshing)";
        }

        private static string SelectMenu(string title)
        {
            if (ActivityHost.Current == null) return "no activity";
            if (ViewFinder.SelectMenu(title)) return null;
            // A drawer entry: open the drawer that holds it, as a person would, then pick it.
            foreach (var layout in ViewFinder.AllShown().OfType<DrawerLayout>().ToList())
            {
                foreach (var drawer in layout.Drawers.Where(d => !layout.IsDrawerOpen(d)).ToList())
                {
                    var holds = ViewFinder.Shown(drawer).Any(v =>
                        (v is NavigationView nav && ((Android.Views.Menu)nav.Menu).FindItemByTitle(title) is { IsVisible: true })
                        || (v is TextView t && string.Equals(t.Text, title, StringComparison.OrdinalIgnoreCase)));
                    if (!holds) continue;
                    layout.OpenDrawer(drawer);
                    MainLoop.Current.RunUntilIdle(TimeSpan.FromSeconds(5));
                    return ViewFinder.SelectMenu(title) ? null : $"menu entry \"{title}\" took no tap";
                }
            }
            return $"no menu entry \"{title}\" (options menu, drawer, tabs)";
        }

        private static string DialogButton(string text)
        {
            var d = ActivityHost.TopDialog;
            if (d == null) return "no dialog open";
            if (d.ClickButton(text)) return null;
            if (d is Android.App.TimePickerDialog picker && text.Contains(':') && TimeSpan.TryParse(text, out var time) && time < TimeSpan.FromDays(1))
            {
                picker.UpdateTime(time.Hours, time.Minutes);
                return null;
            }
            var items = d.Items;
            if (items != null)
            {
                for (int i = 0; i < items.Count; i++)
                    if (string.Equals(items[i], text, StringComparison.OrdinalIgnoreCase)) return d.ClickItem(i) ? null : $"item \"{text}\" took no tap";
                if (int.TryParse(text, out var n) && n >= 0 && n < items.Count) return d.ClickItem(n) ? null : $"item {n} took no tap";
            }
            var buttons = string.Join(", ", d.Buttons.Values.Select(b => "\"" + b + "\""));
            return $"the dialog has no button \"{text}\" (buttons: {(buttons.Length > 0 ? buttons : "none")})";
        }

        private static string Pick(string path)
        {
            if (Pickers.Open == null) return "no picker open";
            if (path == "cancel") return Pickers.Answer(null) ? null : "no picker open";
            path = Path.GetFullPath(path);
            return !File.Exists(path) ? $"no file {path}" : Pickers.Answer(path) ? null : "no picker open";
        }

        /// <summary>Swipes a row of a RecyclerView with an ItemTouchHelper: left, or right where left is not allowed.</summary>
        private static string Swipe(string listId, int index)
        {
            var found = ViewFinder.FindById(listId).ToList();
            if (found.Count == 0) return NoView(listId);
            if (found.OfType<AndroidX.RecyclerView.Widget.RecyclerView>().FirstOrDefault() is not { } list) return $"#{listId} is not a recycler view";
            if (!list.IsShown) return $"#{listId} is not shown";
            if (index < 0 || index >= list.ItemCount) return $"#{listId} has no row {index} (rows: {list.ItemCount})";
            return list.SwipeItem(index, AndroidX.RecyclerView.Widget.ItemTouchHelper.Left) || list.SwipeItem(index, AndroidX.RecyclerView.Widget.ItemTouchHelper.Right)
                ? null : $"row {index} of #{listId} cannot be swiped";
        }

        /// <summary>
        /// A tapped push notification, as the system delivers it: the app's MainActivity with the
        /// notification's extras, brought to the top (OnNewIntent) when it is open, else started.
        /// </summary>
        private string Push(string context, string contextId, int id)
        {
            if (ActivityHost.Application == null) return "the app is not running";
            var main = _app.GetTypes().FirstOrDefault(t => t.Name == "MainActivity" && typeof(Android.App.Activity).IsAssignableFrom(t) && !t.IsAbstract);
            if (main == null) return "the app has no MainActivity";
            var intent = new Android.Content.Intent(ActivityHost.Application, main)
                .AddFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop | Android.Content.ActivityFlags.SingleTop)
                .PutExtra("PN_CONTEXT", context).PutExtra("PN_CONTEXT_ID", contextId).PutExtra("PN_ID", id);
            ActivityHost.Application.StartActivity(intent);
            return null;
        }

        // ---- helpers ----

        private static IEnumerable<View> Ancestors(View v)
        {
            for (var x = v; x != null; x = x.Parent as View) yield return x;
        }

        private static string NoView(string id) => $"no view #{id} on screen";

        private static string Unquote(string s) =>
            s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

        /// <summary>Pumps the main loop until idle; the app's exceptions are recorded (a crash) and pumping goes on.</summary>
        private string Settle(string error)
        {
            var crashes = new List<string>();
            bool idle = false;
            for (int i = 0; i < 20; i++)
            {
                try
                {
                    idle = WaitUntilIdle();
                    break;
                }
                catch (Exception e)
                {
                    Crashed(e);
                    crashes.Add(Describe(e));
                }
            }
            if (error != null) return "error: " + error;
            if (crashes.Count > 0) return "error: the app crashed: " + string.Join(" | ", crashes);
            return idle ? "ok" : $"ok (still busy after {Timeout.TotalSeconds:0}s)";
        }

        /// <summary>The pause after typing that started no timer of its own, longer than the app's search throttles (250 and 300 ms).</summary>
        public TimeSpan TypingPause { get; set; } = TimeSpan.FromMilliseconds(500);

        /// <summary>How long a command waits for work on other threads (after the main loop went quiet) to come back to it.</summary>
        public TimeSpan BackgroundWait { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// RunUntilIdle, and then as long as thread-pool threads are still working (the app's awaits off the
        /// main thread: reading and decoding a response, database work), waits for what they post back.
        /// </summary>
        /// <summary>Pool threads busy before the command: the host's own work (a test runner's), not the app's.</summary>
        private int _idleBusyThreads;

        private bool WaitUntilIdle()
        {
            var end = DateTime.UtcNow + Timeout;
            var background = DateTime.UtcNow + BackgroundWait;
            while (true)
            {
                var left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !MainLoop.Current.RunUntilIdle(left)) return false;
                if (BusyPoolThreads() <= _idleBusyThreads || DateTime.UtcNow >= background) return true;
                Thread.Sleep(20);
            }
        }

        private static int BusyPoolThreads()
        {
            ThreadPool.GetMaxThreads(out var maxWorkers, out _);
            ThreadPool.GetAvailableThreads(out var freeWorkers, out _);
            var busy = maxWorkers - freeWorkers + (int)ThreadPool.PendingWorkItemCount;
            return Thread.CurrentThread.IsThreadPoolThread ? busy - 1 : busy;
        }

        private string Crashed(Exception e)
        {
            _crashes.Add(e);
            Crash?.Invoke(e);
            return "error: the app crashed: " + Describe(e);
        }

        /// <summary>Raised for each exception the app throws (the console prints it to standard error).</summary>
        public event Action<Exception> Crash;

        private static string Describe(Exception e)
        {
            // Unwrap the wrappers (reflection, tasks, ReactiveUI's "unhandled error in a pipeline") to the app's own exception.
            while (e.InnerException != null && (e is TargetInvocationException || e is AggregateException || e.GetType().Name == "UnhandledErrorException"))
                e = e.InnerException;
            return $"{e.GetType().Name}: {e.Message}".Replace('\n', ' ').Replace("\r", "");
        }

        /// <summary>Empties a data folder that the Device made (it holds the marker file) or that is empty.</summary>
        private static void ResetDataDirectory(string dir)
        {
            if (!Directory.Exists(dir)) return;
            if (!File.Exists(Path.Combine(dir, Marker)) && Directory.EnumerateFileSystemEntries(dir).Any())
                throw new InvalidOperationException($"Not resetting {dir}: it is not a Device data folder (no {Marker} in it).");
            Directory.Delete(dir, true);
        }

        /// <summary>Package name and version from the app's AndroidManifest.xml (copied next to the Device).</summary>
        private static void ReadManifest()
        {
            ActivityHost.PackageName = "CaldaTia.Droid";
            var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            if (!File.Exists(path)) return;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var root = XDocument.Load(path).Root;
            ActivityHost.PackageName = (string)root?.Attribute("package") ?? ActivityHost.PackageName;
            if ((string)root?.Attribute(android + "versionName") is { } name) ActivityHost.VersionName = name;
            if (int.TryParse((string)root?.Attribute(android + "versionCode"), out var code)) ActivityHost.VersionCode = code;
        }
    }
}
