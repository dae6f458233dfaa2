using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Square.Picasso;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.AuthImageLoader
{
    /// <summary>
    /// The app's one image loader: Picasso with a downloader that sends the signed-in user's
    /// authorization header, so images the backend protects load too.
    /// </summary>
    public class PicassoService
    {
        private static PicassoService _instance;

        public static PicassoService Instance => _instance ??= new PicassoService();

        public Picasso Picasso { get; }

        private PicassoService()
        {
            Picasso = new Picasso.Builder(Android.App.Application.Context)
                .Downloader(new AuthorizationHandler())
                .Build();
        }

        /// <summary>
        /// Adds the Authorization header while a user is signed in.
        /// </summary>
        private sealed class AuthorizationHandler : DelegatingHandler
        {
            public AuthorizationHandler() : base(new HttpClientHandler())
            {
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var environment = AppEnvironment.Current;
                if (environment != null && environment.IsLoggedIn && !request.Headers.Contains("Authorization"))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", TorrarelApi.GetAuthorizationHeaderValue());
                }
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
