// Stand-in for Android.App.Application and Android.App.Service (Mono.Android). ActivityHost creates the
// app's [Application] class once, attaches it and calls OnCreate; Application.Context is that instance.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public Application() : base(null) { }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(null) { }

        /// <summary>The running application (null before ActivityHost starts it).</summary>
        public static Context Context => Android.Host.ActivityHost.Application;

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }

        public override Context ApplicationContext => this;

        internal readonly List<IActivityLifecycleCallbacks> LifecycleCallbacks = new();

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivityDestroyed(Activity activity);
        }
    }

    /// <summary>A background service; nothing starts services here unless the host does.</summary>
    public class Service : ContextWrapper
    {
        public Service() : base(null) { }

        public override Context BaseContext => Application.Context ?? this;
    }
}
