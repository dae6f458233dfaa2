// Stand-in for Square.Picasso (Xamarin binding of Picasso): image loading. Into(ImageView) shows the
// placeholder, then (on the main loop) the image's URL as the view's ImageSource: nothing is
// downloaded for views, since nothing is drawn.
using System;
using System.IO;
using System.Net.Http;
using Android.Content;
using Android.Host;
using Android.Widget;

namespace Square.Picasso
{
    public interface ITarget
    {
    }

    public interface ITransformation
    {
        string Key { get; }
    }

    public class Picasso : Java.Lang.Object
    {
        internal static readonly HttpClient Http = new HttpClient();

        internal Picasso(Context context, HttpMessageHandler handler) { Context = context; Client = handler == null ? Http : new HttpClient(handler); }

        public enum LoadedFrom { }

        internal Context Context { get; }
        internal HttpClient Client { get; }
        public bool LoggingEnabled { get; set; }
        public bool IndicatorsEnabled { get; set; }

        public RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0) throw new ArgumentException("Path must not be empty.");
            return new RequestCreator(this, path, 0);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private HttpMessageHandler _handler;
            private bool _logging, _indicators;

            public Builder(Context context) { _context = context; }

            /// <summary>Here a downloader is an HttpMessageHandler (e.g. one adding the auth header).</summary>
            public Builder Downloader(object downloader) { _handler = downloader as HttpMessageHandler; return this; }
            public Picasso Build() => new Picasso(_context, _handler) { LoggingEnabled = _logging, IndicatorsEnabled = _indicators };
        }
    }

    public class RequestCreator : Java.Lang.Object
    {
        private readonly Picasso _picasso;
        private readonly string _path;
        private readonly int _resourceId;
        private int _placeholder, _error;
        private readonly List<ITransformation> _transformations = new();

        internal RequestCreator(Picasso picasso, string path, int resourceId) { _picasso = picasso; _path = path; _resourceId = resourceId; }

        public RequestCreator Placeholder(int placeholderResId) { _placeholder = placeholderResId; return this; }
        public RequestCreator Error(int errorResId) { _error = errorResId; return this; }
        public RequestCreator Transform(ITransformation transformation) { _transformations.Add(transformation); return this; }

        /// <summary>Shows the placeholder now; the image (its URL, or the resource) on the next main-loop turn.</summary>
        public void Into(ImageView target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            if (_path == null && _resourceId == 0)
            {
                if (_placeholder != 0) target.SetImageResource(_placeholder);
                return;
            }
            if (_placeholder != 0) target.SetImageResource(_placeholder);
            MainLoop.Current.Post(() =>
            {
                if (_resourceId != 0) target.SetImageResource(_resourceId);
                else target.ImageSource = _path;
            });
        }
    }
}
