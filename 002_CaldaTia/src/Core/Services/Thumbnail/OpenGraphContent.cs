/*
 * Holds the parsed Open Graph preview for a URL. HitCallback pushes these values to a UI callback
 * on the UI thread.
 */
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Services.Thumbnail
{
    public class OpenGraphContent
    {
        public string InputUrl { get; set; }

        public string WebsiteUrl { get; set; }

        public string ImageUrl { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public int ImageWidth { get; set; }

        public bool IsLargeThumbnailVisible { get; set; }

        public void HitCallback(IOpenGraphParseCallback callback)
        {
            // A null callback is allowed; AnalyzeUrl passes null when the caller gave none.
            if (callback == null) return;

            // The callback runs on the UI thread because AnalyzeUrl may resume on a pool thread
            // after ConfigureAwait(false).
            AppEnvironment.Current.RunOnUiThread(() =>
            {
                callback.SetVisibility(true, IsLargeThumbnailVisible);
                callback.SetContent(InputUrl, ImageUrl, Title, Content, WebsiteUrl, IsLargeThumbnailVisible);
            });
        }
    }
}
