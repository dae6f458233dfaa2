// Stand-in for Android.Webkit (Mono.Android): a WebView keeps the HTML it was given, or fetches its URL
// (http(s) over HTTP, following redirects, or a file:// path), and tells its WebViewClient the page
// started and finished (on the main loop); nothing is rendered.
// Host: Html/Url show what was loaded, TapLink(url) is a tap on a link in the page.
using System;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
    }

    public class WebView : ViewGroup
    {
        private WebViewClient _client = new WebViewClient();
        private readonly List<string> _history = new();

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }

        /// <summary>Host: the HTML last loaded with LoadData/LoadDataWithBaseURL (null after LoadUrl).</summary>
        public string Html { get; private set; }

        /// <summary>Host: the page fetched for the URL (null until it has loaded, or with HTML given).</summary>
        public string Page { get; private set; }

        /// <summary>Host: the loaded HTML's text, tags dropped.</summary>
        public string Text => (Html ?? Page) is { } html ? Android.Text.Html.FromHtml(html).ToString() : null;

        private static readonly System.Net.Http.HttpClient Http = new();

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();

        public void LoadUrl(string url)
        {
            Html = null;
            Navigate(url);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Html = data;
            Navigate(baseUrl ?? "about:blank");
        }

        private void Navigate(string url)
        {
            Url = url;
            Page = null;
            _history.Add(url);
            MainLoop.Current.Post(() => _client.OnPageStarted(this, url, null));
            if (Html != null || !(url.StartsWith("http", StringComparison.OrdinalIgnoreCase) || url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)))
            {
                MainLoop.Current.Post(() => _client.OnPageFinished(this, url));
                return;
            }

            MainLoop.Current.BeginOperation();
            System.Threading.Tasks.Task.Run(async () =>
            {
                string page;
                try
                {
                    page = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)
                        ? System.IO.File.ReadAllText(new Uri(url).LocalPath)
                        : await Http.GetStringAsync(url);
                }
                catch (Exception e)
                {
                    page = "Web page not available: " + e.Message;
                }
                MainLoop.Current.Post(() =>
                {
                    MainLoop.Current.EndOperation();
                    if (Url != url) return;
                    Page = page;
                    _client.OnPageFinished(this, url);
                });
            });
        }

        public bool CanGoBack() => _history.Count > 1;
        public void GoBack() { if (CanGoBack()) { _history.RemoveAt(_history.Count - 1); var url = _history[^1]; _history.RemoveAt(_history.Count - 1); Navigate(url); } }
        public void OnPause() { }
    }
}

namespace Android.Views
{
}
