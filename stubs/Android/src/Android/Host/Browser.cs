// Stand-in for the phone's web browser: loads an http(s) page the app opens (ACTION_VIEW), following
// its redirects; a redirect to a scheme an activity of the app declares ([IntentFilter] with
// DataScheme) comes back to the app as an ACTION_VIEW intent for that activity, as Android delivers it.
// Only pages on this machine (the server stand-in) are fetched; others count as shown. Like a browser,
// it keeps the cookies the pages set (an identity provider's session) from one load to the next.
using System;
using System.Net.Http;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Android.Host
{
    public static class Browser
    {
        private static readonly System.Net.CookieContainer Cookies = new();

        /// <summary>Whether the intent is a web page for the browser.</summary>
        public static bool Handles(Intent intent) =>
            intent.Action == Intent.ActionView && intent.Data?.Scheme is "http" or "https";

        /// <summary>
        /// Loads the page: the final status (0 when it could not be reached) and, when a redirect
        /// leaves http(s), the address it goes to (else null).
        /// </summary>
        public static (int Status, string Redirect) Load(string url)
        {
            using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = Cookies }) { Timeout = TimeSpan.FromSeconds(10) };
            var address = new System.Uri(url);
            try
            {
                for (var i = 0; i < 20; i++)
                {
                    if (!address.IsLoopback) return (200, null);
                    using var response = client.GetAsync(address).GetAwaiter().GetResult();
                    var location = response.Headers.Location;
                    if ((int)response.StatusCode / 100 != 3 || location == null) return ((int)response.StatusCode, null);
                    address = location.IsAbsoluteUri ? location : new System.Uri(address, location);
                    if (address.Scheme is not ("http" or "https")) return ((int)response.StatusCode, address.OriginalString);
                }
            }
            catch (Exception e) when (e is HttpRequestException or TaskCanceledException) { }
            return (0, null);
        }

        /// <summary>The app's activity whose intent filter takes this address for ACTION_VIEW, or null.</summary>
        public static Type ActivityFor(Assembly app, Net.Uri uri) =>
            app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(Intent.ActionView) && string.Equals(f.DataScheme, uri.Scheme, StringComparison.OrdinalIgnoreCase)
                && (f.DataHost == null || string.Equals(f.DataHost, uri.Host, StringComparison.OrdinalIgnoreCase))));
    }
}
