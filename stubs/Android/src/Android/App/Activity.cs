// Stand-in for Android.App.Activity (Mono.Android). An activity gets its lifecycle calls (OnCreate,
// OnStart, OnResume, OnPause, OnStop, OnDestroy, OnActivityResult, OnNewIntent ...) from
// Android.Host.ActivityHost, which starts activities from intents, keeps the back stack and feeds
// results back; SetContentView builds the view tree from the layout XML.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>Host: where an activity is in its lifecycle.</summary>
    public enum ActivityState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

    public class Activity : ContextThemeWrapper
    {
        private readonly List<(int RequestCode, Result ResultCode, Intent Data)> _pendingResults = new();
        private readonly Dictionary<int, Dialog> _managedDialogs = new();
        private FrameLayout _content;
        private Window _window;
        private string _title;
        private LayoutInflater _inflater;

        public Activity() { }

        // ---- host-side state ----

        public ActivityState State { get; private set; }

        /// <summary>Host: the activity that asked for a result (StartActivityForResult), and its request code.</summary>
        public Activity ResultTarget { get; internal set; }
        public int RequestCode { get; internal set; } = -1;
        public Result ResultCode { get; private set; } = Result.Canceled;
        public Intent ResultData { get; private set; }

        /// <summary>Host: the root every content view sits in (android.R.id.content).</summary>
        public FrameLayout ContentRoot => _content ??= new FrameLayout(this) { Id = global::Android.Resource.Id.Content };

        /// <summary>Host: whether OnCreateOptionsMenu must run again (InvalidateOptionsMenu).</summary>
        internal bool OptionsMenuInvalid { get; set; } = true;
        internal Menu OptionsMenu { get; set; }

        // ---- Android API ----

        public Intent Intent { get; set; }
        public Application Application => ActivityHost.Application;
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => State == ActivityState.Destroyed;
        public Window Window => _window ??= new Window(this);
        public virtual LayoutInflater LayoutInflater => _inflater ??= LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public View CurrentFocus { get; internal set; }

        public string Title
        {
            get => _title ?? GetType().GetCustomAttributes(typeof(ActivityAttribute), true).OfType<ActivityAttribute>().FirstOrDefault()?.Label;
            set { _title = value; OnTitleChanged(value == null ? null : new Android.Text.SpannableString(value), Color.Black); }
        }

        protected virtual void OnTitleChanged(Java.Lang.ICharSequence title, Color color) { }

        public virtual void SetContentView(int layoutResID)
        {
            ContentRoot.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, ContentRoot, true);
            OnContentChanged();
        }

        public virtual void OnContentChanged() { }

        public virtual View FindViewById(int id) => _content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => _content?.FindViewById<T>(id);

        // Lifecycle (called by ActivityHost through the Perform* methods).
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        /// <summary>
        /// These lifecycle callbacks are empty in this stub and nothing checks that overrides call
        /// the base; Android throws SuperNotCalledException when an override of onStart, onResume
        /// and the like skips it.
        /// </summary>
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        /// <summary>Back: by default finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);
        public virtual void InvalidateOptionsMenu() => OptionsMenuInvalid = true;
        /// <summary>
        /// This stub always finishes and returns true; Android's onNavigateUp goes to the declared
        /// parent activity and returns false when there is none.
        /// </summary>
        public virtual bool OnNavigateUp() { Finish(); return true; }
        public virtual bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // This stub calls OnBackPressed as soon as the Back key goes down; Android only starts
            // tracking the key here and calls onBackPressed from onKeyUp.
            if (keyCode == Keycode.Back) { OnBackPressed(); return true; }
            return false;
        }

        protected virtual Dialog OnCreateDialog(int id) => null;
        protected virtual Dialog OnCreateDialog(int id, Bundle args) => OnCreateDialog(id);
        protected virtual void OnPrepareDialog(int id, Dialog dialog) { }

        public void ShowDialog(int id)
        {
            if (!_managedDialogs.TryGetValue(id, out var dialog))
            {
                dialog = OnCreateDialog(id, null) ?? throw new ArgumentException($"no dialog with id {id} was ever shown via Activity#showDialog");
                _managedDialogs[id] = dialog;
            }
            OnPrepareDialog(id, dialog);
            dialog.Show();
        }

        public override void StartActivity(Intent intent) => ActivityHost.StartActivity(this, intent, -1, this);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityHost.StartActivity(this, intent, requestCode, this);

        public void SetResult([GeneratedEnum] Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        /// <summary>Finishes the activity: ActivityHost takes it off the stack on the next loop turn.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ActivityHost.ScheduleFinish(this);
        }

        public void RunOnUiThread(Action action) => MainLoop.Current.RunOnMainThread(action);

        public void RequestPermissions(string[] permissions, int requestCode) => ActivityHost.RequestPermissions(this, permissions, requestCode);

        // ---- driven by ActivityHost ----

        internal void Attach(Context baseContext, Intent intent)
        {
            DoAttachBaseContext(baseContext);
            Intent = intent;
        }

        internal void QueueResult(int requestCode, Result resultCode, Intent data) => _pendingResults.Add((requestCode, resultCode, data));

        internal void PerformCreate(Bundle state)
        {
            OnCreate(state);
            State = ActivityState.Created;
            ActivityHost.Notify(this, nameof(OnCreate));
            OnPostCreate(state);
        }

        internal void PerformStart()
        {
            OnStart();
            State = ActivityState.Started;
            DispatchFragments(ActivityState.Started);
            ActivityHost.Notify(this, nameof(OnStart));
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformResume()
        {
            while (_pendingResults.Count > 0)
            {
                var r = _pendingResults[0];
                _pendingResults.RemoveAt(0);
                DispatchActivityResult(r.RequestCode, r.ResultCode, r.Data);
            }
            OnResume();
            State = ActivityState.Resumed;
            DispatchFragments(ActivityState.Resumed);
            OnPostResume();
            ActivityHost.Notify(this, nameof(OnResume));
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformPause()
        {
            if (State != ActivityState.Resumed) return;
            DispatchFragments(ActivityState.Paused);
            OnPause();
            State = ActivityState.Paused;
            ActivityHost.Notify(this, nameof(OnPause));
        }

        internal void PerformStop()
        {
            if (State is not (ActivityState.Started or ActivityState.Resumed or ActivityState.Paused)) return;
            PerformPause();
            DispatchFragments(ActivityState.Stopped);
            OnStop();
            State = ActivityState.Stopped;
            ActivityHost.Notify(this, nameof(OnStop));
        }

        internal void PerformDestroy()
        {
            if (State == ActivityState.Destroyed) return;
            PerformStop();
            foreach (var d in _managedDialogs.Values) d.Dismiss();
            DispatchFragments(ActivityState.Destroyed);
            OnDestroy();
            State = ActivityState.Destroyed;
            ActivityHost.Notify(this, nameof(OnDestroy));
        }

        internal void PerformRequestPermissionsResult(int requestCode, string[] permissions, Permission[] results) =>
            OnRequestPermissionsResult(requestCode, permissions, results);

        /// <summary>Delivers a result to the activity (and, in FragmentActivity, to the fragment that asked).</summary>
        internal virtual void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        /// <summary>Moves the activity's fragments along with it (FragmentActivity).</summary>
        internal virtual void DispatchFragments(ActivityState state) { }

        /// <summary>Builds the options menu and lets fragments add to it (FragmentActivity).</summary>
        internal virtual bool DispatchCreateOptionsMenu(IMenu menu) => OnCreateOptionsMenu(menu);
        internal virtual bool DispatchOptionsItemSelected(IMenuItem item) => OnMenuItemSelected(0, item);

        public override string ToString() => GetType().Name;
    }
}

namespace Android.Content
{
}
