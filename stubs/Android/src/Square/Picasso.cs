// Stand-in for Square.Picasso (Xamarin binding of Picasso): image loading. Into(ImageView) shows the
// placeholder, then (on the main loop) the image's URL as the view's ImageSource: nothing is
// downloaded for views, since nothing is drawn. Into(ITarget) really fetches the bytes (HTTP or file),
// applies the transformations and calls the target back on the main loop.
using System;
using System.IO;
using System.Net.Http;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Widget;

namespace Square.Picasso
{
    public interface ITarget
    {
        void OnBitmapFailed(Java.Lang.Exception e, Drawable errorDrawable);
        void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom from);
        void OnPrepareLoad(Drawable placeHolderDrawable);
    }

    public interface ITransformation
    {
        string Key { get; }
        Bitmap Transform(Bitmap source);
    }

    public interface ICallback
    {
        void OnError(Java.Lang.Exception e);
        void OnSuccess();
    }

    public class Picasso : Java.Lang.Object
    {
        private static Picasso _singleton;
        internal static readonly HttpClient Http = new HttpClient();

        internal Picasso(Context context, HttpMessageHandler handler) { Context = context; Client = handler == null ? Http : new HttpClient(handler); }

        public enum LoadedFrom { Memory = 0, Disk = 1, Network = 2 }

        internal Context Context { get; }
        internal HttpClient Client { get; }
        public bool LoggingEnabled { get; set; }
        public bool IndicatorsEnabled { get; set; }

        public static Picasso Get() => _singleton ??= new Picasso(Android.App.Application.Context, null);
        public static Picasso With(Context context) => Get();
        public static void SetSingletonInstance(Picasso picasso) => _singleton = picasso;

        public RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0) throw new ArgumentException("Path must not be empty.");
            return new RequestCreator(this, path, 0);
        }

        public RequestCreator Load(Android.Net.Uri uri) => new RequestCreator(this, uri?.ToString(), 0);
        public RequestCreator Load(Java.IO.File file) => new RequestCreator(this, file == null ? null : "file://" + file.AbsolutePath, 0);
        public RequestCreator Load(int resourceId) => new RequestCreator(this, null, resourceId);

        public void CancelRequest(ImageView view) { }
        public void CancelRequest(ITarget target) { }
        public void CancelTag(Java.Lang.Object tag) { }
        public void Invalidate(string path) { }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private HttpMessageHandler _handler;
            private bool _logging, _indicators;

            public Builder(Context context) { _context = context; }

            /// <summary>Here a downloader is an HttpMessageHandler (e.g. one adding the auth header).</summary>
            public Builder Downloader(object downloader) { _handler = downloader as HttpMessageHandler; return this; }
            public Builder LoggingEnabled(bool enabled) { _logging = enabled; return this; }
            public Builder IndicatorsEnabled(bool enabled) { _indicators = enabled; return this; }
            public Builder Listener(object listener) => this;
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
        public RequestCreator Placeholder(Drawable placeholderDrawable) => this;
        public RequestCreator Error(int errorResId) { _error = errorResId; return this; }
        public RequestCreator Error(Drawable errorDrawable) => this;
        public RequestCreator Transform(ITransformation transformation) { _transformations.Add(transformation); return this; }
        public RequestCreator Transform(IList<ITransformation> transformations) { _transformations.AddRange(transformations); return this; }
        public RequestCreator Resize(int targetWidth, int targetHeight) => this;
        public RequestCreator ResizeDimen(int targetWidthResId, int targetHeightResId) => this;
        public RequestCreator CenterCrop() => this;
        public RequestCreator CenterInside() => this;
        public RequestCreator Fit() => this;
        public RequestCreator NoFade() => this;
        public RequestCreator NoPlaceholder() { _placeholder = 0; return this; }
        public RequestCreator Tag(Java.Lang.Object tag) => this;
        public RequestCreator Rotate(float degrees) => this;
        public RequestCreator Config(Bitmap.Config config) => this;
        public RequestCreator OnlyScaleDown() => this;
        public RequestCreator Priority(object priority) => this;
        public RequestCreator MemoryPolicy(object policy, params object[] additional) => this;
        public RequestCreator NetworkPolicy(object policy, params object[] additional) => this;
        public RequestCreator StableKey(string stableKey) => this;

        public void Into(ImageView target) => Into(target, null);

        /// <summary>Shows the placeholder now; the image (its URL, or the resource) on the next main-loop turn.</summary>
        public void Into(ImageView target, ICallback callback)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            if (_path == null && _resourceId == 0)
            {
                if (_placeholder != 0) target.SetImageResource(_placeholder);
                callback?.OnError(new Java.Lang.Exception("Path is null"));
                return;
            }
            if (_placeholder != 0) target.SetImageResource(_placeholder);
            MainLoop.Current.Post(() =>
            {
                if (_resourceId != 0) target.SetImageResource(_resourceId);
                else target.ImageSource = _path;
                callback?.OnSuccess();
            });
        }

        public void Into(ITarget target)
        {
            target.OnPrepareLoad(_placeholder != 0 ? Drawable.FromResource(_placeholder) : null);
            var path = _path;
            var resourceId = _resourceId;
            _ = System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    Bitmap bitmap;
                    if (resourceId != 0) bitmap = BitmapFactory.DecodeResource(null, resourceId);
                    else if (path.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                        bitmap = BitmapFactory.Decode(await _picasso.Client.GetByteArrayAsync(path), path, null);
                    else
                        bitmap = BitmapFactory.DecodeFile(path.StartsWith("file://", StringComparison.Ordinal) ? path.Substring(7) : path);
                    if (bitmap == null) throw new IOException("Failed to decode " + path);
                    foreach (var t in _transformations) bitmap = t.Transform(bitmap);
                    MainLoop.Current.Post(() => target.OnBitmapLoaded(bitmap, path != null && path.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? Picasso.LoadedFrom.Network : Picasso.LoadedFrom.Disk));
                }
                catch (Exception e)
                {
                    var je = e as Java.Lang.Exception ?? new Java.Lang.Exception(e.Message, e);
                    MainLoop.Current.Post(() => target.OnBitmapFailed(je, _error != 0 ? Drawable.FromResource(_error) : null));
                }
            });
        }

        public void Fetch() { }
    }
}
