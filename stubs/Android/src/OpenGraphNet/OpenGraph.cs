// Stand-in for OpenGraphNet (the OpenGraph-Net package, not served here): OpenGraph.ParseUrlAsync,
// Title, Image, OriginalUrl, Metadata, and the OpenGraphNet.Metadata types behind Metadata. It really
// fetches the page with HttpClient and reads its Open Graph <meta property="og:..." content="..."> tags:
// a tag like og:image:width becomes a property ("width") of the og:image entry before it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using OpenGraphNet.Metadata;

namespace OpenGraphNet
{
    public class OpenGraph
    {
        private static readonly HttpClient Http = CreateHttpClient();

        private static readonly Regex MetaTag = new Regex(@"<meta\b[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Attribute = new Regex(
            @"([\w:-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+))",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private OpenGraph()
        {
        }

        /// <summary>The og:title content, or empty when the page has none.</summary>
        public string Title { get; private set; } = string.Empty;

        /// <summary>The first og:image, made absolute against the page address; null when absent.</summary>
        public Uri Image { get; private set; }

        /// <summary>The address that was asked for.</summary>
        public Uri OriginalUrl { get; private set; }

        /// <summary>Every og: tag on the page, by name ("og:image"), in page order.</summary>
        public IDictionary<string, IList<StructuredMetadata>> Metadata { get; } =
            new Dictionary<string, IList<StructuredMetadata>>(StringComparer.OrdinalIgnoreCase);

        public static async Task<OpenGraph> ParseUrlAsync(Uri url, string userAgent = "facebookexternalhit")
        {
            if (url == null)
                throw new ArgumentNullException(nameof(url));

            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(userAgent))
                request.Headers.TryAddWithoutValidation("User-Agent", userAgent);
            using var response = await Http.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var html = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            var graph = ParseHtml(html);
            graph.OriginalUrl = url;
            graph.Image = MakeAbsolute(graph.Image, response.RequestMessage?.RequestUri ?? url);
            return graph;
        }

        /// <summary>Reads the og: tags of an HTML document.</summary>
        internal static OpenGraph ParseHtml(string content)
        {
            var graph = new OpenGraph();
            StructuredMetadata lastRoot = null;

            foreach (Match tag in MetaTag.Matches(content ?? string.Empty))
            {
                string name = null;
                string value = null;
                foreach (Match attribute in Attribute.Matches(tag.Value))
                {
                    var attributeName = attribute.Groups[1].Value.ToLowerInvariant();
                    var attributeValue = attribute.Groups[2].Success ? attribute.Groups[2].Value
                        : attribute.Groups[3].Success ? attribute.Groups[3].Value
                        : attribute.Groups[4].Value;
                    if (attributeName == "property" || (attributeName == "name" && name == null))
                        name = attributeValue.Trim();
                    else if (attributeName == "content")
                        value = WebUtility.HtmlDecode(attributeValue);
                }

                if (string.IsNullOrEmpty(name) || value == null || !name.StartsWith("og:", StringComparison.OrdinalIgnoreCase))
                    continue;

                var parts = name.Split(':');
                // og:image:width is a property of the og:image before it (og:image:url is its value).
                if (parts.Length > 2 && lastRoot != null && string.Equals(lastRoot.Name, parts[0] + ":" + parts[1], StringComparison.OrdinalIgnoreCase))
                {
                    var propertyName = string.Join(":", parts.Skip(2));
                    if (propertyName == "url" && string.IsNullOrEmpty(lastRoot.Value))
                    {
                        lastRoot.Value = value;
                        continue;
                    }
                    if (!lastRoot.Properties.TryGetValue(propertyName, out var list))
                        lastRoot.Properties[propertyName] = list = new List<PropertyMetadata>();
                    list.Add(new PropertyMetadata(propertyName, value));
                    continue;
                }

                var key = parts.Length > 2 ? parts[0] + ":" + parts[1] : name;
                var entry = new StructuredMetadata(key, parts.Length > 2 ? string.Empty : value);
                if (parts.Length > 2)
                {
                    var propertyName = string.Join(":", parts.Skip(2));
                    if (propertyName == "url")
                        entry.Value = value;
                    else
                        entry.Properties[propertyName] = new List<PropertyMetadata> { new PropertyMetadata(propertyName, value) };
                }
                if (!graph.Metadata.TryGetValue(key, out var entries))
                    graph.Metadata[key] = entries = new List<StructuredMetadata>();
                entries.Add(entry);
                lastRoot = entry;
            }

            graph.Title = graph.Metadata.TryGetValue("og:title", out var title) ? title.Value() : string.Empty;
            if (graph.Metadata.TryGetValue("og:image", out var image) && !string.IsNullOrWhiteSpace(image.Value())
                && Uri.TryCreate(image.Value().Trim(), UriKind.RelativeOrAbsolute, out var imageUri))
                graph.Image = imageUri;
            return graph;
        }

        private static Uri MakeAbsolute(Uri address, Uri page)
        {
            if (address == null || address.IsAbsoluteUri)
                return address;
            return Uri.TryCreate(page, address, out var absolute) ? absolute : null;
        }

        private static HttpClient CreateHttpClient()
        {
            var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true, AutomaticDecompression = DecompressionMethods.All })
            {
                Timeout = TimeSpan.FromSeconds(30)
            };
            return client;
        }
    }
}

namespace OpenGraphNet.Metadata
{
    /// <summary>A name and its content.</summary>
    public abstract class MetadataBase
    {
        protected MetadataBase(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; internal set; }
    }

    /// <summary>One og: entry such as og:image, with the properties that follow it (og:image:width ...).</summary>
    public class StructuredMetadata : MetadataBase
    {
        public StructuredMetadata(string name, string value) : base(name, value)
        {
        }

        public IDictionary<string, IList<PropertyMetadata>> Properties { get; } =
            new Dictionary<string, IList<PropertyMetadata>>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A property of a structured entry, such as the width of og:image.</summary>
    public class PropertyMetadata : MetadataBase
    {
        public PropertyMetadata(string name, string value) : base(name, value)
        {
        }
    }

    public static class MetadataExtensions
    {
        /// <summary>The content of the first entry, or empty when there is none.</summary>
        public static string Value<T>(this IEnumerable<T> metadata) where T : MetadataBase
        {
            return metadata?.FirstOrDefault()?.Value ?? string.Empty;
        }
    }
}
