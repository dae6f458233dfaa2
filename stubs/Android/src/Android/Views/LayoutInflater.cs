// Stand-in for Android.Views.LayoutInflater (Mono.Android): builds a view tree from the app's layout
// XML (see Android.Host.LayoutBuilder).
using System;
using Android.Content;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        /// <summary>
        /// Returns a new inflater on every call, where Android hands back the context's own
        /// inflater service.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Android.Host.LayoutBuilder.Inflate(Context, resource, root, attachToRoot);
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, System.Exception inner) : base(message, inner) { }
    }
}
