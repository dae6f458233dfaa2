/*
 * Drives the app's single sign-on flows end to end. Each test starts the app, signs in through the
 * browser-based authority with SignInSso, then checks the rendered Screen text and the test
 * server's request log through _server.Received. Beyond sign-in, the tests cover refused users,
 * terms acceptance both at sign-in and on a later restart, logout through the authority's
 * end-session page, and token refresh. Expire serves the refresh tests: it overwrites the stored
 * token so that the next call has to refresh. AppEnvironment.Current exposes the logged-in state
 * and the token stores that the assertions read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using StudentEngage.Models.Dtos.Authentication;
using CaldaTia.Core.Environment;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// Single sign-on through the authority in the phone's browser, the Edge student's home and the
    /// session upkeep around them, driven on the Device against the server stand-in.
    /// </summary>
    public sealed class SingleSignOnJobsTests : JobsTestBase
    {
        /// <summary>
        /// Prefix of the browser intent the app fires for the end-session page; tests match it with
        /// Contains, so the rest of the URL is left unchecked.
        /// </summary>
        private const string EndSession = "Opened: android.intent.action.VIEW http://127.0.0.1";

        [Fact]
        public void OpenIdSignIn_LandsOnTheMainScreen()
        {
            StartApp();
            // Unlike EdgeSignIn, which calls SignInSso with no arguments, this sign-in lands on a
            // different student.
            SignInSso(3);

            Assert.Contains("Activity: MainActivity", Screen);
            Assert.Contains("#HomeProfileName \"Mia Chen\"", Screen);
            // Checks that the app's API token request was made, not only that the screen changed.
            Assert.True(_server.Received("GET /api/GetAuthToken"));
        }

        [Fact]
        public void OpenIdSignIn_WithNewerTerms_DeclineStartsOverAndAcceptSignsIn()
        {
            StartApp();
            SignInSso(3, "kai.morgan");
            Assert.Contains("Activity: AcceptPolicyActivity", Screen);

            // Declining must not leave a half-signed-in session: the app returns to the sign-in
            // screen with IsLoggedIn false.
            Do("tap accept_policy_decline");
            Assert.Contains("Activity: LoginOpenIdActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);

            // Signing in again shows the newer terms once more; only accepting posts the
            // acceptance and reaches the home screen.
            Do("tap login_button", "tap accept_policy_accept");
            Assert.Contains("#HomeProfileName \"Kai Morgan\"", Screen);
            Assert.True(_server.Received("POST /api/AcceptTermsAndConditionsForAuth"));
        }

        [Fact]
        public void EdgeSignIn_ShowsTheEdgeHomeSections()
        {
            StartApp();
            SignInSso();

            var screen = Screen;
            Assert.Contains("#HomeProfileName \"Leo Barnes\"", screen);
            Assert.Contains("\"Level 3 Engineering: Offer made\"", screen);
            Assert.Contains("\"Library catalogue\"", screen);
            Assert.Contains("\"Study route\"", screen);
            // Sign-in also registers the user with the timetable service, which the log must show.
            Assert.True(_server.Received("PUT /microservices/timetable/api/timetable/registeruser"));
        }

        [Fact]
        public void RefusedSignIns_StayOnTheScreenWithTheirError()
        {
            StartApp();
            // Three refusals in one test: an unknown name gets a generic login error toast, and a
            // known but unauthorised name gets its own toast and is also sent through the
            // end-session page.
            SignInSso(2, "nobody");
            Assert.Contains("Toast: \"Login error\"", Screen);

            Do("type login_user_name ada.quinn", "tap login_button");
            var screen = Screen;
            Assert.Contains("Toast: \"You are not authorised to access this app.\"", screen);
            Assert.Contains("/openid/3/connect/endsession", screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);

            // With the user name field cleared, sign-in lands on the same student that
            // EdgeSignIn's SignInSso() reaches.
            Do("back", "type login_user_name \"\"", "tap login_button");
            Assert.Contains("#HomeProfileName \"Leo Barnes\"", Screen);
        }

        [Fact]
        public void NewerTermsOnResume_AcceptRecordsThemAndDeclineLogsOut()
        {
            StartSignedIn();
            // Storing an older accepted terms id than the server's makes the next start show the
            // terms dialog; here "1" is stored, while the accept request below carries
            // confirmedTsandcsId=2.
            SettingsHelper.Set(SettingKey.OwnerTsandcsId, "1");
            Assert.Equal("ok", _phone.Restart());
            Assert.Contains("Dialog: AlertDialog \"Terms and conditions\"", Screen);

            Do("dialog Accept");
            // A second restart with no dialog proves that accepting stored the newer id locally,
            // not only on the server.
            Assert.Equal("ok", _phone.Restart());
            Assert.DoesNotContain("Terms and conditions", Screen);
            Assert.True(_server.Received("POST /api/AcceptConfirmedTermsAndConditionsWhileLoggedIn?confirmedTsandcsId=2"));

            // The id is set back to "1" because the accept above replaced it; without this, no
            // dialog would appear and Decline could not be tapped.
            SettingsHelper.Set(SettingKey.OwnerTsandcsId, "1");
            Assert.Equal("ok", _phone.Restart());
            Do("dialog Decline");
            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);
        }

        [Fact]
        public void EdgeLogout_GoesThroughTheEndSessionPage()
        {
            StartApp();
            SignInSso();
            // Both tokens are read before logging out, because the checks at the end replay them
            // against the server directly; .Result blocks on the async call.
            var accessToken = AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync().Result.AccessToken;
            var refreshToken = AppEnvironment.Current.SecureStore.Restore<string>("EdgeRefreshTokenStoreKey");

            Do("menu Log out");
            Assert.Contains(EndSession, Screen);

            // Going back from the browser returns to the app, which by then must show the
            // end-session request in the log, the intro screen and a logged-out state.
            Do("back");
            Assert.True(_server.Received("GET /openid/3/connect/endsession"));
            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);

            // The session's tokens ended with it.
            using var http = new HttpClient { BaseAddress = new Uri(_server.Url) };
            // The old refresh token must fail with invalid_grant and the old access token must get
            // 401, showing that the server ended the session and not just the app.
            var refresh = http.PostAsync("openid/3/connect/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token", ["refresh_token"] = refreshToken,
            })).Result;
            Assert.Contains("invalid_grant", refresh.Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.Unauthorized, http.GetAsync("api/GetEdgeRoleInfo?accessToken=" + accessToken).Result.StatusCode);
        }

        [Fact]
        public void MyCollege_OpensItsLink()
        {
            StartApp();
            SignInSso();
            Assert.Contains("#HomeMyCollegeButton \"Westmoor Institute\"", Screen);

            Do("tap HomeMyCollegeButton");

            Assert.Contains("/edge/links/college-portal?page=home", Screen);
            Assert.True(_server.Received("GET /api/mobile-app/external-link?type=college-portal"));
        }

        [Fact]
        public void ExpiredToken_IsRefreshedAndARefusedRefreshLogsOut()
        {
            StartApp();
            SignInSso();
            var refreshToken = AppEnvironment.Current.SecureStore.Restore<string>("EdgeRefreshTokenStoreKey");

            // The access token is stored as expired a minute ago while the real refresh token is
            // kept, so the pull-to-refresh has to refresh first.
            Expire(refreshToken);
            Do("refresh HomeRefreshLayout");
            // The count is exact, so an extra or repeated refresh fails the test; the trailing
            // space keeps longer paths that start the same way out of the count.
            Assert.Equal(2, _server.Log.Count(line => line.StartsWith("POST /openid/3/connect/token ")));
            Assert.Contains("\"Level 3 Engineering: Offer made\"", Screen);

            // The same, already used refresh token is stored again; this time the server refuses
            // it, and after the dialog is dismissed the app logs out through the end-session page.
            Expire(refreshToken);
            Do("refresh HomeRefreshLayout", "dialog OK");
            Assert.Contains(EndSession, Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);
        }

        [Fact]
        public void RefusedRefreshAtStart_LogsOutToTheIntro()
        {
            StartApp();
            SignInSso();
            // The stored refresh token is one the authority never issued.
            Expire("refused");

            // The refresh at start is refused, so the session-expired message comes first, then
            // the end-session page, then the intro screen after returning from the browser.
            Assert.Equal("ok", _phone.Restart());
            Assert.Contains("Your session has expired. Please sign in again.", Screen);
            Do("dialog OK");
            Assert.Contains(EndSession, Screen);

            Do("back");
            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.False(AppEnvironment.Current.IsLoggedIn);
        }

        /// <summary>
        /// Writes a token whose Expires is one minute in the past, so the next use must go through
        /// the given refresh token; tests pass either the real stored refresh token or one the
        /// authority never issued.
        /// </summary>
        private static void Expire(string refreshToken) =>
            AppEnvironment.Current.AccessTokenService.StoreEdgeAuthToken(new EdgeTokenDTO
            {
                AccessToken = "expired", RefreshToken = refreshToken, Expires = DateTimeOffset.UtcNow.AddMinutes(-1)
            });
    }
}
