/*
 * Adds application defaults to WebClient for calls to the Torrarel API. The constructor fixes the
 * header set when the instance is created: a JSON Accept header, the prefixed API version header,
 * a bearer value only if the user is logged in, and any extra headers in the shared container. The
 * login state and extra headers are read only then. Every request built by WebClient passes
 * through GetWebRequest, which applies the current timeout. A SetTimeout call therefore affects
 * only later requests.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core
{
    public class TorrarelApiClientCore : WebClient, ITorrarelApiClient
    {
        private const string Json = "application/json";
        /// <summary>
        /// Milliseconds; the default is 15 seconds until SetTimeout changes it.
        /// </summary>
        private int _timeout = 15000;
        private static Settings.Settings Settings => IocCommon.Settings;


        public string TorrarelRoot => Settings.ApiUrl + "/";

        public TorrarelApiClientCore()
        {

            Headers.Set(HttpRequestHeader.Accept, Json);
            SetTorrarelHeader(NetworkConstants.ApiHeaderKey, NetworkConstants.ApiVersion.ToString());
            if (AppEnvironment.Current.IsLoggedIn)
            {
                // Added only at construction, so a client made before login carries no
                // Authorization header.
                Headers.Set(HttpRequestHeader.Authorization, TorrarelApi.GetAuthorizationHeaderValue());
            }
            // Headers.Set replaces existing values, so an extra key "Api" would overwrite the
            // version header. Each key gains the prefix, so "Foo" becomes "X-Torrarel-Foo".
            foreach (var extraHeader in IocCommon.RequestHeadersContainer.KeyValues)
            {
                SetTorrarelHeader(extraHeader.Key, extraHeader.Value);
            }
        }

        private void SetTorrarelHeader(string key, string value)
        {
            Headers.Set(NetworkConstants.TORRARELHeaderPrefix + key, value);
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var webRequest = base.GetWebRequest(address);
            webRequest.Timeout = _timeout;
            return webRequest;
        }

        public void SetTimeout(int timeout)
        {
            _timeout = timeout;
        }

        public void SetHeader(HttpRequestHeader header, string value)
        {
            Headers.Set(header, value);
        }

        /// <summary>
        /// Explicit interface member that forwards to WebClient's own task-based download.
        /// </summary>
        Task ITorrarelApiClient.DownloadFileTaskAsync(Uri address, string downloadedFileLocation)
        {
            return DownloadFileTaskAsync(address, downloadedFileLocation);
        }
    }
}
