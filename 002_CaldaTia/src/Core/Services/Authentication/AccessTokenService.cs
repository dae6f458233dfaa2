/*
 * Hands out the access token for the logged-in user and renews it with the refresh token when
 * needed. One lazily built instance serves the app, and a single-slot semaphore lets only one
 * caller check or refresh at a time. The token lives in a static field, and only its refresh token
 * is written to secure storage. After a restart, the first call therefore rebuilds a token holding
 * just the refresh token and refreshes it. A refresh refused with invalid_grant can end in logout.
 */
using StudentEngage.Models.Dtos.Authentication;
using IdentityModel.Client;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Services.Authentication
{
    public sealed class AccessTokenService : IAccessTokenService
    {
        private static readonly Lazy<AccessTokenService> instance =
             new Lazy<AccessTokenService>(() => { return new AccessTokenService(); });
        /// <summary>
        /// With count 1 and maximum 1, concurrent callers queue here, so a later caller sees the
        /// token the first one just refreshed instead of sending its own request.
        /// </summary>
        private static readonly Lazy<SemaphoreSlim> _refreshTokenLock =
            new Lazy<SemaphoreSlim>(() => { return new SemaphoreSlim(1, 1); });
        private static EdgeTokenDTO _edgeAuthToken = null;

        private AccessTokenService() { }

        public static AccessTokenService Instance
        {
            get
            {
                return instance.Value;
            }
        }

        public async Task<EdgeTokenDTO> GetAccessTokenAsync()
        {
            await _refreshTokenLock.Value.WaitAsync();

            EdgeTokenDTO edgeToken = null;
            try
            {
                if (AppEnvironment.Current.IsLoggedIn)
                {
                    edgeToken = GetCurrentEdgeAuthToken();

                    // A token restored from storage has no access token and a default expiry, so
                    // it is always refreshed here. When nothing is stored the token is null and
                    // null is returned.
                    if (edgeToken != null && (edgeToken.Expires < DateTimeOffset.UtcNow || string.IsNullOrWhiteSpace(edgeToken.AccessToken)))
                    {
                        var refreshTokenResponse = await RefreshTokenAsync(edgeToken.RefreshToken);
                        if (refreshTokenResponse != null && !refreshTokenResponse.IsError)
                        {
                            // The expiry is now plus ExpiresIn seconds, so 3600 gives one hour
                            // ahead. The old refresh token is kept when the response brings no new
                            // one.
                            var token = new EdgeTokenDTO()
                            {
                                AccessToken = refreshTokenResponse.AccessToken,
                                Expires = DateTimeOffset.UtcNow.Add(TimeSpan.FromSeconds(refreshTokenResponse.ExpiresIn)),
                                RefreshToken = string.IsNullOrWhiteSpace(refreshTokenResponse.RefreshToken) ? edgeToken.RefreshToken : refreshTokenResponse.RefreshToken
                            };

                            StoreEdgeAuthToken(token);
                            edgeToken = token;
                        }
                        else if (refreshTokenResponse != null)
                        {
                            // Failed responses are reported to analytics. A null response skips
                            // this branch, and the existing token is returned unchanged.
                            var serverUrl = SettingsHelper.Get(SettingKey.OpenIdAuthorityServer);
                            var message = $"Unable to renew access token from {serverUrl} : {refreshTokenResponse.Error} ({refreshTokenResponse.ErrorType}) : {refreshTokenResponse.ErrorDescription}";

                            AppEnvironment.Current.AnalyticsService.TrackException(new HttpRequestException(message));

                            // Only invalid_grant leads to the dialog; other errors leave the
                            // existing token to be returned. The dialog is awaited while the lock
                            // is held, so other callers wait until it closes.
                            if (refreshTokenResponse.Error.Equals("invalid_grant"))
                            {
                                if (await AppEnvironment.Current.DialogService.ShowOk(
                                        AppResources.LoginError,
                                        AppResources.AuthenticationErrorMessage).ConfigureAwait(true)
                                    == DialogResult.Positive)
                                {
                                    // Checked again after the dialog; only a user who is still
                                    // logged in is logged out and given null.
                                    if (AppEnvironment.Current.IsLoggedIn)
                                    {
                                        AppEnvironment.Current.Logout(true);

                                        edgeToken = null;
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early null return, so the semaphore is
                // released each time.
                _refreshTokenLock.Value.Release();
            }

            return edgeToken;
        }

        private async Task<TokenResponse> RefreshTokenAsync(string refreshToken)
        {
            // Stays null with no request sent when the refresh token is blank.
            TokenResponse refreshTokenResponse = null;
            if (!string.IsNullOrWhiteSpace(refreshToken))
            {
                var serverUrl = SettingsHelper.Get(SettingKey.OpenIdAuthorityServer);
                var clientSecret = SettingsHelper.Get(SettingKey.NativeClient);

                // Sends the NativeClient setting as the client id with a fixed secret. The token
                // path is appended directly, so the stored authority address must end with a
                // slash.
                var tokenClient = new TokenClient(
                    new HttpClient(),
                    new TokenClientOptions { Address = serverUrl + "connect/token", ClientId = clientSecret, ClientSecret = "notused" });

                refreshTokenResponse = await tokenClient.RequestRefreshTokenAsync(refreshToken);
            }

            return refreshTokenResponse;
        }

        private EdgeTokenDTO GetCurrentEdgeAuthToken()
        {
            if (_edgeAuthToken is null)
            {
                var edgeToken = new EdgeTokenDTO
                {
                    RefreshToken = AppEnvironment.Current.SecureStore.Restore<string>("EdgeRefreshTokenStoreKey")
                };

                if (!string.IsNullOrWhiteSpace(edgeToken.RefreshToken))
                {
                    _edgeAuthToken = edgeToken;
                }
            }

            return _edgeAuthToken;
        }

        /// <summary>
        /// Null tokens are ignored. Only the refresh token is persisted; the access token and
        /// expiry stay in memory.
        /// </summary>
        public void StoreEdgeAuthToken(EdgeTokenDTO token)
        {
            if (token != null)
            {
                AppEnvironment.Current.SecureStore.Backup("EdgeRefreshTokenStoreKey", token.RefreshToken);

                _edgeAuthToken = token;
            }
        }

        /// <summary>
        /// Clears the in-memory token and three storage keys, two of which StoreEdgeAuthToken does
        /// not write.
        /// </summary>
        public void DeleteEdgeAuthToken()
        {
            _edgeAuthToken = null;
            AppEnvironment.Current.SecureStore.RemoveKey("EdgeAccessTokenStoreKey");
            AppEnvironment.Current.SecureStore.RemoveKey("EdgeRefreshTokenStoreKey");
            AppEnvironment.Current.SecureStore.RemoveKey("EdgeAccessTokenTimeoutStoreKey");
        }
    }
}
