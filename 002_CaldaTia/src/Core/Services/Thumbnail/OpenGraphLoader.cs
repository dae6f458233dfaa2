/*
 * Produces link previews from a page's Open Graph metadata. AnalyzeUrl normalizes the URL and uses
 * it as a key to look for a cached OpenGraphContent. On a miss it parses the page, caches the
 * result and then notifies an optional callback. Every failure is tracked through the analytics
 * service, and the caller gets null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OpenGraphNet;
using OpenGraphNet.Metadata;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.Services.Thumbnail
{
    public class OpenGraphLoader : IOpenGraphLoader
    {
        public async Task<OpenGraphContent> AnalyzeUrl(string inputUrl, IOpenGraphParseCallback callback = null)
        {
            // With ConfigureAwait(false) the rest of the method may run off the UI thread.
            // HitCallback marshals its work back to the UI thread.
            var thumbnailContent = await LoadThumbnailInternal(inputUrl).ConfigureAwait(false);
            thumbnailContent?.HitCallback(callback);
            return thumbnailContent;
        }

        private static async Task<OpenGraphContent> LoadThumbnailInternal(string inputUrl)
        {
            try
            {
                // The string form of the built Uri becomes both the cache key and the parsed
                // address, so inputs with the same parsed form share a cache entry.
                inputUrl = new UriBuilder(UrlHelper.GetUri(inputUrl)).Uri.ToString();

                var cacheKey = inputUrl;
                var thumbnail = DataAccess.ReadCache<OpenGraphContent>(cacheKey);
                if (thumbnail == null)
                {
                    // The inner catch keeps a failure in generation or in PutInCache from reaching
                    // the outer catch. The thumbnail then stays at its current value, possibly
                    // null.
                    try
                    {
                        thumbnail = await GenerateOpenGraphAsync(inputUrl).ConfigureAwait(false);
                        DataAccess.PutInCache(cacheKey, thumbnail);
                    }
                    catch (Exception e)
                    {
                        AppEnvironment.Current.AnalyticsService.TrackException(e);
                    }
                }

                return thumbnail;
            }
            catch (Exception e)
            {
                // Reached when URL parsing, building the Uri or the cache read throws.
                AppEnvironment.Current.AnalyticsService.TrackException(e);
                return null;
            }
        }


        private static async Task<OpenGraphContent> GenerateOpenGraphAsync(string inputUrl)
        {
            OpenGraph graph = null;
            try
            {
                graph = await OpenGraph.ParseUrlAsync(UrlHelper.GetUri(inputUrl)).ConfigureAwait(false);
                var thumbnail = new OpenGraphContent { InputUrl = inputUrl };
                // A blank title leaves Title null instead of storing whitespace.
                if (!string.IsNullOrWhiteSpace(graph.Title))
                {
                    thumbnail.Title = graph.Title;
                }
                if (!string.IsNullOrWhiteSpace(graph.Image?.AbsoluteUri))
                {
                    thumbnail.ImageUrl = graph.Image.AbsoluteUri;

                    var ogImageTagName = "og:image";
                    var widthKey = "width";
                    // This looks for the first og:image entry that carries a width property. A
                    // width that does not parse as an int leaves ImageWidth at 0.
                    if (graph.Metadata.ContainsKey(ogImageTagName) &&
                        graph.Metadata[ogImageTagName].Any(x => x.Properties.ContainsKey(widthKey)))
                    {
                        var properties = graph.Metadata[ogImageTagName]
                            .FirstOrDefault(p =>
                                p.Properties.ContainsKey(widthKey))?.Properties;

                        if (properties != null && int.TryParse(properties[widthKey].Value(), out var width))
                        {
                            thumbnail.ImageWidth = width;
                        }
                    }

                    // A width of 300 shows the large thumbnail, while 230, a missing width or a
                    // non-numeric width does not. The flag is set only when an image exists.
                    thumbnail.IsLargeThumbnailVisible = thumbnail.ImageWidth > 230;
                }

                if (graph.OriginalUrl != null)
                {
                    // InputUrl already holds the requested address. This reassignment only changes
                    // what the catch below reports.
                    inputUrl = graph.OriginalUrl.AbsoluteUri;
                    // GetLeftPart(Authority) keeps only the scheme, host and any port, dropping
                    // the path and query.
                    thumbnail.WebsiteUrl = graph.OriginalUrl.GetLeftPart(UriPartial.Authority);
                }

                var objDescription = "og:description";
                if (graph.Metadata.ContainsKey(objDescription)) thumbnail.Content = graph.Metadata[objDescription].Value();

                return thumbnail;
            }
            catch (Exception e)
            {
                // The user ID and the URL are sent along with the tracked exception. The method
                // then returns null, so nothing useful reaches the cache for this URL.
                var extraInfo = new Dictionary<string, string>()
                {
                    {"User ID",UserContext.Instance.Id.ToString()},
                    {"inputUrl", inputUrl??"null"},
                };

                AppEnvironment.Current.AnalyticsService.TrackException(e, extraInfo);
            }

            return null;
        }
    }
}
