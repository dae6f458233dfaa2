using Android.Views;
using Android.Webkit;
using Android.Widget;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services.Thumbnail;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Infrastructure.Utilities;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    /// <summary>
    /// Fills a feed post's (empty) content containers with a YouTube video or a link preview.
    /// </summary>
    public static class FeedContentExtensions
    {
        /// <summary>
        /// Replaces the container's content with a web view playing the video (with a spinner
        /// while it loads); the feed is handed the web view once it has loaded. No url hides the
        /// container.
        /// </summary>
        public static void ShowYouTubeVideoThumbnailInWebView(this RelativeLayout container, string youtubeUrl, IFeedActivity feedActivity)
        {
            if (container == null)
                return;

            container.RemoveAllViews();
            if (string.IsNullOrWhiteSpace(youtubeUrl))
            {
                container.SetVisibility(false);
                return;
            }

            var progressBar = new ProgressBar(container.Context);
            var webView = new WebView(container.Context);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.MediaPlaybackRequiresUserGesture = true;
            webView.SetWebViewClient(new WebViewClientHelper(progressBar, youtubeUrl, feedActivity));
            container.AddView(webView);
            container.AddView(progressBar);
            container.ContentDescription = youtubeUrl;
            webView.LoadUrl(youtubeUrl);
        }

        /// <summary>
        /// Replaces the container's content with the link's preview: image, title, description and
        /// site; tapping it opens the link outside the app. Without a preview the container stays
        /// empty.
        /// </summary>
        public static void ShowOpenGraphContent(this LinearLayout container, OpenGraphContent content)
        {
            if (container == null)
                return;

            container.RemoveAllViews();
            if (content == null)
                return;

            var context = container.Context;
            if (!string.IsNullOrWhiteSpace(content.ImageUrl))
            {
                var image = new ImageView(context);
                image.LoadFullWidthInheritImage(content.ImageUrl);
                container.AddView(image);
            }

            foreach (var text in new[] { content.Title, content.Content, content.WebsiteUrl })
            {
                if (!string.IsNullOrWhiteSpace(text))
                    container.AddView(new TextView(context) { Text = text });
            }

            var link = string.IsNullOrWhiteSpace(content.InputUrl) ? content.WebsiteUrl : content.InputUrl;
            container.ContentDescription = content.Title ?? link;
            // One listener per container (it replaces the previous post's on a reused row).
            container.SetOnClickListener(new OpenLinkListener(link));
        }

        private sealed class OpenLinkListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly string _link;

            public OpenLinkListener(string link)
            {
                _link = link;
            }

            public async void OnClick(View v)
            {
                if (!string.IsNullOrWhiteSpace(_link))
                    await AppEnvironment.Current.NavigationService.OpenExternalContentAsync(_link);
            }
        }
    }
}
