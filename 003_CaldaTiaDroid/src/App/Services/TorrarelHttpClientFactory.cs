using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Network;

namespace CaldaTia.Droid.Platform
{
    /// <summary>
    /// The HttpClient of the Refit APIs. Every request carries what the backend expects of this app
    /// (JSON, the API version header, the extra X-Torrarel- headers of RequestHeadersContainer)
    /// and, while a user is signed in, "Authorization: TorrarelAuth &lt;token&gt;" with the token
    /// current at the time of the request, so signing in or out needs no new client.
    /// </summary>
    public class TorrarelHttpClientFactory : IHttpClientFactory
    {
        public HttpClient GetHttpClient(string baseAddress)
        {
            return new HttpClient(new TorrarelRequestHandler(new HttpClientHandler()))
            {
                BaseAddress = new Uri(baseAddress),
                Timeout = TimeSpan.FromMilliseconds(NetworkConstants.NetworkWaitTime)
            };
        }

        private sealed class TorrarelRequestHandler : DelegatingHandler
        {
            public TorrarelRequestHandler(HttpMessageHandler innerHandler) : base(innerHandler)
            {
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (!request.Headers.Accept.Any())
                {
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                }

                SetTorrarelHeader(request, NetworkConstants.ApiHeaderKey, NetworkConstants.ApiVersion.ToString());
                foreach (var extraHeader in IocCommon.RequestHeadersContainer.KeyValues)
                {
                    SetTorrarelHeader(request, extraHeader.Key, extraHeader.Value);
                }

                // A header the call sets itself (an Edge bearer token) is left as it is.
                var environment = AppEnvironment.Current;
                if (environment != null && environment.IsLoggedIn && request.Headers.Authorization == null)
                {
                    request.Headers.TryAddWithoutValidation(NetworkConstants.AuthorizationHeader, TorrarelApi.GetAuthorizationHeaderValue());
                }

                return base.SendAsync(request, cancellationToken);
            }

            private static void SetTorrarelHeader(HttpRequestMessage request, string key, string value)
            {
                var name = NetworkConstants.TORRARELHeaderPrefix + key;
                request.Headers.Remove(name);
                request.Headers.TryAddWithoutValidation(name, value);
            }
        }
    }
}
