// Stand-in for Plugin.CurrentActivity (Plugin.CurrentActivity package): the activity on top, as
// Android.Host.ActivityHost keeps it (or one set explicitly), and the application context.
using System;
using Android.App;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }

    internal sealed class CurrentActivityImplementation : ICurrentActivity
    {
        private WeakReference<Activity> _explicit;

        /// <summary>The top activity of ActivityHost, unless one was set (and is still alive).</summary>
        public Activity Activity
        {
            get
            {
                if (_explicit != null && _explicit.TryGetTarget(out var a) && !a.IsDestroyed) return a;
                return Android.Host.ActivityHost.Current;
            }
            set => _explicit = value == null ? null : new WeakReference<Activity>(value);
        }

        public void Init(Application application) { }
    }
}
