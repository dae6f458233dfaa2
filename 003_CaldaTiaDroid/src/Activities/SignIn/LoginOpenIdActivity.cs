using System;
using System.Net.Http;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using IdentityModel;
using IdentityModel.Client;
using ReactiveUI;
using StudentEngage.Models.Dtos.Authentication;
using CaldaTia.Core;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.SignIn
{
    /// <summary>
    /// Single sign-on (AppPage.LoginOpenId) at an OPENID or EDGE institution: once LoginViewModel
    /// has the OpenID settings, the login button opens the authority's authorization-code flow
    /// (PKCE) in the browser, the user name (if typed) as its login hint. The authority redirects
    /// to this app's scheme, which brings the code back here (OnNewIntent); its tokens then sign
    /// in through the view model, the Edge token first stored for AccessTokenService. A refused or
    /// failed sign-in shows the login error and leaves the user here. Newer terms open the terms
    /// step first, as on the password sign-in.
    /// </summary>
    [Activity(Label = "Log in", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.AdjustResize)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = RedirectScheme, DataHost = RedirectHost)]
    public class LoginOpenIdActivity : AppCompatActivityBase<LoginViewModel>
    {
        private const string RedirectScheme = "caldatia";
        private const string RedirectHost = "signin";
        private const string RedirectUri = RedirectScheme + "://" + RedirectHost;

        private string _state;
        private string _codeVerifier;

        private TextView InstitutionName => FindViewById<TextView>(Resource.Id.login_institution_name);
        private EditText UserNameText => FindViewById<EditText>(Resource.Id.login_user_name);
        private Button LoginButton => FindViewById<Button>(Resource.Id.login_button);
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.login_progress);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.signin_login);
            FindViewById(Resource.Id.login_password).Visibility = ViewStates.Gone;

            var parameter = new NavigationParameterStore(Intent).Get<LoginOpenIdNavigationParameter>();
            if (parameter == null)
            {
                Finish();
                return;
            }

            ViewModel = new LoginViewModel(parameter.InstitutionId);
            this.OneWayBind(ViewModel, vm => vm.Premises.Name, v => v.InstitutionName.Text);
            this.Bind(ViewModel, vm => vm.UserName, v => v.UserNameText.Text);
            this.OneWayBind(ViewModel, vm => vm.IsOpenIdSettingsUpdated, v => v.LoginButton.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, v => v.ToVisibility());
            LoginButton.Click += (s, e) => OpenAuthority();
            // Newer terms open the terms step, which answers this screen (OnActivityResult).
            this.WhenAnyValue(v => v.ViewModel.IsTermsAndConditionNotAccepted)
                .Where(x => x)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => ViewModel.NavigateToTermsAndCondition());
        }

        private void OpenAuthority()
        {
            _state = CryptoRandom.CreateUniqueId(16);
            _codeVerifier = CryptoRandom.CreateUniqueId(32);
            var url = new RequestUrl(ViewModel.OpenIdSettings.CommonAuthority + "connect/authorize").CreateAuthorizeUrl(
                clientId: ViewModel.OpenIdSettings.NativeClient,
                responseType: OidcConstants.ResponseTypes.Code,
                scope: "openid profile offline_access",
                redirectUri: RedirectUri,
                state: _state,
                loginHint: string.IsNullOrWhiteSpace(ViewModel.UserName) ? null : ViewModel.UserName.Trim(),
                codeChallenge: Base64Url.Encode(SHA256.HashData(Encoding.ASCII.GetBytes(_codeVerifier))),
                codeChallengeMethod: OidcConstants.CodeChallengeMethods.Sha256);
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        /// <summary>The authority's redirect: a code for this screen's request, or its error.</summary>
        protected override async void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            var code = intent?.Data?.GetQueryParameter("code");
            if (ViewModel == null || _state == null || intent?.Data?.GetQueryParameter("state") != _state)
                return;

            _state = null;
            ViewModel.IsBusy = true;
            try
            {
                if (code == null)
                    throw new HttpRequestException($"Sign-in refused: {intent.Data.GetQueryParameter("error")}");

                var tokenClient = new TokenClient(new HttpClient(), new TokenClientOptions
                {
                    Address = ViewModel.OpenIdSettings.CommonAuthority + "connect/token",
                    ClientId = ViewModel.OpenIdSettings.NativeClient,
                    ClientSecret = "notused"
                });
                var token = await tokenClient.RequestAuthorizationCodeTokenAsync(code, RedirectUri, _codeVerifier);
                if (token.IsError)
                    throw new HttpRequestException($"Token request refused: {token.Error}");

                ViewModel.AuthToken = token.AccessToken;
                if (ViewModel.IsEdgeLogin)
                {
                    Environment.AccessTokenService.StoreEdgeAuthToken(new EdgeTokenDTO
                    {
                        AccessToken = token.AccessToken,
                        RefreshToken = token.RefreshToken,
                        Expires = DateTimeOffset.UtcNow.AddSeconds(token.ExpiresIn)
                    });
                    await ViewModel.GetUserIdentificationFromEdgeAndProcessLogin(token.AccessToken);
                    if (Environment.IsLoggedIn)
                        Environment.RetrieveEdgeRoleInfoHourly();
                }
                else
                {
                    await ViewModel.GetUserIdentificationFromOpenIdAndProcessLogin(token.AccessToken);
                }
            }
            catch (Exception ex)
            {
                Environment.AnalyticsService.TrackException(ex);
                await Environment.DialogService.ShowError(AppResources.LoginError);
            }
            finally
            {
                ViewModel.IsBusy = false;
            }

            // A refused sign-in logs out, which also forgets the institutions and the OpenID
            // settings: the screen starts over for the next attempt. Newer terms wait for the
            // terms step's answer.
            if (!Environment.IsLoggedIn && !ViewModel.IsTermsAndConditionNotAccepted)
                await StartOver();
        }

        private async Task StartOver()
        {
            await Environment.SetPremisesandSubDomainAsync();
            ViewModel = new LoginViewModel(ViewModel.Premises.Id) { UserName = ViewModel.UserName };
        }

        /// <summary>
        /// Accepted terms go on with the sign-in (accepting them with the authority's token); declined
        /// or abandoned terms start the screen over, not signed in.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode != (int)AppPage.TermsAndCondition || ViewModel == null)
                return;

            // Cleared here, so a second demand opens the terms step again.
            ViewModel.IsTermsAndConditionNotAccepted = false;
            if (resultCode == Result.Ok)
                ViewModel.GetAcceptedTermsAndProceedLogin();
            else
                await StartOver();
        }
    }
}
