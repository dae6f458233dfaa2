/*
 * Web view client with two modes. Built with a progress bar, it shows the bar while a page loads,
 * hides it when loading ends, and hands the web view to an optional feed activity. Built with
 * overrideUrl true, it stops the web view from following links and opens each one externally
 * through the navigation service.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Droid.Infrastructure.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class WebViewClientHelper : WebViewClient
    {
        private readonly ProgressBar? _progressBar;
        private readonly string? _url;
        private readonly IFeedActivity? _feedActivity;
        private readonly bool _overrideUrl;

        public WebViewClientHelper(ProgressBar progressBar, string url, IFeedActivity? feedActivity = null)
        {
            _progressBar = progressBar;
            _url = url;
            _feedActivity = feedActivity;
        }

        /// <summary>
        /// In this mode no progress bar or feed activity is set, so the page callbacks only call
        /// the base class.
        /// </summary>
        public WebViewClientHelper(bool overrideUrl)
        {
            _overrideUrl = overrideUrl;
        }

        public override void OnPageStarted(WebView? view, string? url, Bitmap? favicon)
        {
            if (_progressBar is not null)
            {
                _progressBar.Visibility = Android.Views.ViewStates.Visible;
            }

            base.OnPageStarted(view, url, favicon);
        }

        public override bool ShouldOverrideUrlLoading(WebView? view, IWebResourceRequest? request)
        {
            // Returning true tells the web view not to load the link itself; the external open is
            // started and not awaited.
            if (_overrideUrl && request is not null)
            {
                var uri = request.Url is null ? null : UrlHelper.GetUri(request.Url.ToString());
                ExternalWebViewAsync(uri);
                return true;
            }

            return false;
        }

        public override void OnPageFinished(WebView? view, string? url)
        {
            base.OnPageFinished(view, url);

            if (_progressBar is not null)
            {
                _progressBar.Visibility = Android.Views.ViewStates.Gone;
            }

            _feedActivity?.AssignWebView(view);
        }

        public static async Task ExternalWebViewAsync(Uri? uri)
        {
            await AppEnvironment.Current.NavigationService.OpenExternalContentAsync(uri?.AbsoluteUri);
        }
    }
}
