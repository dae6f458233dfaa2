/*
 * Finds web URLs, YouTube links and email addresses in free text, and either rewrites them as HTML
 * anchors or extracts, strips or normalises them. ReplaceUrlsInTextWithHtml walks an ordered chain
 * of patterns. Each pattern turns its matches into links and passes the gaps between matches to
 * the next pattern, so later patterns only see text the earlier ones left alone. On Android, the
 * leftover plain text and the link URLs are HTML-encoded. The other public methods each apply one
 * regex directly.
 */
using Microsoft.Maui.Devices;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace CaldaTia.Core.Helper
{
    public static class UrlHelper
    {
        private static Regex youtubeRegex = new Regex(@"(?:http(?:s)?://)?(?:www\.|m\.)?youtu(?:\.be|be\.com)/(?:.*v(?:/|=)|(?:.*/)?)([a-zA-Z0-9-_]+)");
        private static Regex urlRegex = new Regex(@"(http(s)?://|www?)([\w-]+\.)+[\w-]+(:\d+)?(/[\w-:;,./?%&=]*)?", RegexOptions.Multiline);
        private static Regex httpRegex = new Regex(@"http[^\s]+");
        private static Regex emailRegex = new Regex(@"[a-zA-Z0-9-_.]+@[a-zA-Z0-9-_.]+", RegexOptions.IgnoreCase);

        /// <summary>
        /// The order sets precedence: general URL, then YouTube, then email. ParseContentByPattern
        /// finds each successor with Find, so each regex must appear once.
        /// </summary>
        private static Regex[] patterns = new Regex[] { urlRegex, youtubeRegex, emailRegex };
        private static LinkedList<Regex> OrderedPatterns = new LinkedList<Regex>(patterns);

        public static string ReplaceUrlsInTextWithHtml(string input, DevicePlatform os)
        {
            return ParseContentByPattern(OrderedPatterns.First!.Value, input, os);
        }

        private static string ParseContentByPattern(Regex pattern, string input, DevicePlatform os)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                // Null, empty or whitespace-only text comes back unchanged and is not
                // HTML-encoded, even on Android.
                return input;
            }

            // A null pattern means the chain is exhausted; what remains is plain text, encoded
            // only on Android.
            if (pattern == null)
            {
                if (os == DevicePlatform.Android)
                    input = HttpUtility.HtmlEncode(input);

                return input;
            }

            var nextPattern = OrderedPatterns.Find(pattern).Next?.Value;
            var patternMatches = pattern.Matches(input);
            var builder = new StringBuilder();
            int startPosition = 0;

            foreach (Match urlMatch in patternMatches)
            {
                var leadingString = input.Substring(
                    startPosition, urlMatch.Index - startPosition);
                builder.Append(ParseContentByPattern(nextPattern, leadingString, os));

                // YouTube matches also take the URL branch; only email matches become mailto
                // links.
                if (pattern == emailRegex)
                {
                    builder.Append(ConvertEmailToLink(urlMatch.Value));
                }
                else
                {
                    builder.Append(ConvertUrlToLink(
                        urlMatch.Value, os));
                }

                startPosition = urlMatch.Index + urlMatch.Length;
            }

            var lastPart = input.Substring(startPosition);
            builder.Append(ParseContentByPattern(nextPattern, lastPart, os));

            return builder.ToString();
        }

        private static string ConvertUrlToLink(string url, DevicePlatform os)
        {
            if (!url.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
            {
                url = "http://" + url;
            }

            if (os == DevicePlatform.Android)
                url = HttpUtility.HtmlEncode(url);

            return $@"<a href=""{url}"">{url}</a>";
        }

        private static string ConvertEmailToLink(string url)
        {
            // The address goes into the anchor without HTML encoding on every platform.
            return $@"<a href=""mailto:{url}"">{url}</a>";
        }



        public static string GetVideoUrl(string strVideoUrl)
        {
            if (string.IsNullOrEmpty(strVideoUrl))
            {
                return null;
            }

            MatchCollection mcYoutube = CheckForYoutubeUrl(strVideoUrl);
            if (mcYoutube.Count > 0)
            {
                return "https://youtube.com/embed/" + mcYoutube[0].Groups[1].Value;
            }

            return null;
        }

        public static string GetUrlFromText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            // Returns the first general URL match that the YouTube pattern does not also match, or
            // null when none remains.
            string? url = urlRegex
                .Matches(text)
                .Cast<Match>()
                .Where(item => !youtubeRegex.Match(item.Value).Success)
                .Select(item => item.Value)
                .FirstOrDefault();

            return url;
        }

        public static MatchCollection CheckForYoutubeUrl(string text)
        {
            return youtubeRegex.Matches(text);
        }

        public static Match CheckForUrl(string text)
        {
            return urlRegex.Match(text);
        }

        public static string RemoveUrlFromString(string text)
        {
            // Once urlRegex matches are removed, httpRegex clears any leftover token starting with
            // http. When urlRegex finds nothing, the text is returned untouched even if it has
            // such tokens.
            if (CheckForUrl(text).Success)
            {
                text = urlRegex.Replace(text, "");
                text = httpRegex.Replace(text, "");
            }

            return text;
        }

        public static Uri GetUri(this string url)
        {
            // This prefix check is case-sensitive, unlike the one in ConvertUrlToLink. new Uri
            // throws UriFormatException if the result is not a valid absolute URI.
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
            {
                url = "http://" + url;
            }
            var uriAdr = new Uri(url);
            UriBuilder builder = new UriBuilder(uriAdr);
            return builder.Uri;
        }

        /// <summary>
        /// The browserViewModel use to broke the url if there is any special temper, this function merge it back.
        /// </summary>
        public static string GetDecodedUrlResponse(string url)
        {
            string retSearchUrl = string.Empty;
            if (!string.IsNullOrWhiteSpace(url))
            {
                retSearchUrl = HttpUtility.UrlDecode(url);
                retSearchUrl = retSearchUrl?.Trim('"') ?? string.Empty;
                // strBase is the text up to and including the first ?, and every later ? becomes
                // &. For example, "a?b=1?c=2" yields "a?b=1&c=2". With no ?, IndexOf gives -1,
                // strBase is empty and the text is unchanged.
                string strBase = retSearchUrl.Substring(0, retSearchUrl.IndexOf("?") + 1);
                retSearchUrl = strBase + retSearchUrl.Substring(strBase.Length).Replace("?", "&");
            }

            return retSearchUrl;
        }

        public static string RemoveYoutubeLink(string text)
        {
            // Uses the pattern text with the static Regex.Replace to drop every YouTube match;
            // null text throws ArgumentNullException.
            return Regex.Replace(text, youtubeRegex.ToString(), "");
        }

        public static string RemoveURL(string text)
        {
            return Regex.Replace(text, urlRegex.ToString(), "");
        }
    }
}
