/*
 * Drives the login screen for one institution: it picks the institution by id, fetches that
 * institution's OpenID settings as soon as it is built, and stores the provider URLs. OpenID
 * tokens, Edge tokens, accepted terms and password resets each get a user identification from the
 * server and pass it to ProcessLoginResult. ProcessLoginResult either completes the login and
 * navigates on, or sets flags that ask for terms acceptance or a password reset. The view then
 * calls GetAcceptedTermsAndProceedLogin or ResetPassword, which send the stored credentials again
 * and feed the new result back into ProcessLoginResult.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Constants;
using StudentEngage.Models.Dtos.Authentication;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.OpenId;
using StudentEngage.Models.Interfaces;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;
using CaldaTia.Core.Network;

using CaldaTia.Environment;

using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Main
{
	public partial class LoginViewModel : ViewModelBase
	{
		/// <summary>
		/// Filled by GetOpenIdSettings before it returns, so SetOpenIdSettings reads through this
		/// property the same object it is handed.
		/// </summary>
		public OpenIdSettingsDTO OpenIdSettings { get; set; }
		public ReactiveCommand<Unit, OpenIdSettingsDTO> OpenIdSettingsCommand { get; set; }

		public InstitutionDTO Premises { get; }

		[Reactive] public bool IsBusy { get; set; }

		[Reactive] public string UserName { get; set; }
		[Reactive] public string Password { get; set; }
		[Reactive] public bool IsLoginButtonVisible { get; set; }
		[Reactive] public bool IsOpenIdSettingsUpdated { get; set; }
		[Reactive] public bool IsTermsAndConditionNotAccepted { get; set; }
		[Reactive] public bool IsResetPasswordNeeded { get; set; }
		[Reactive] public string TermsAndConditionText { get; set; }
		[Reactive] public string AuthToken { get; set; }
		/// <summary>
		/// Exact, case-sensitive match on the provider code; a null Premises makes both flags
		/// false.
		/// </summary>
		public bool IsOpenIdLogin => Premises?.AuthenticationProviderCode == "OPENID";
		public bool IsEdgeLogin => Premises?.AuthenticationProviderCode == "EDGE";

		public ReactiveCommand<Unit, Unit> LoginWithUserNameAndPasswordCommand { get; set; }
		public ReactiveCommand<Unit, Unit> NavigateBack { get; set; }

		public LoginViewModel(int institutionId)
		{
			TopLeftButtonState = TopLeftButtonState.Back;

			// FirstOrDefault leaves Premises null when no institution has this id.
			Premises = Environment.Premises.FirstOrDefault(p => p.Id == institutionId);

			OpenIdSettingsCommand = ReactiveCommand.CreateFromTask(async () =>await GetOpenIdSettings());

			LoginWithUserNameAndPasswordCommand = ReactiveCommand.CreateFromTask(TryLoginWithUsernameAndPassword);

			NavigateBack = ReactiveCommand.CreateFromTask(async () =>
			{
				AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsLoginCancelled);
				await AppEnvironment.Current.NavigateToFirstScreen();
			});

			// IsBusy becomes false only once both commands report that they are not executing.
			this.WhenAnyObservable(x => x.OpenIdSettingsCommand.IsExecuting,
			                               x => x.LoginWithUserNameAndPasswordCommand.IsExecuting,
			                               (a, b) => a || b)
			    .Subscribe(x => IsBusy = x);

			// Both fields must be non-empty, e.g. UserName "a" with an empty Password keeps the
			// button hidden.
			this.WhenAnyValue(x => x.UserName, x => x.Password)
			    .Subscribe(x => IsLoginButtonVisible = !string.IsNullOrEmpty(x.Item1) && !string.IsNullOrEmpty(x.Item2));
            
			// Runs the settings fetch from the constructor, so settings start loading as soon as
			// the screen is created.
			GetOpenIdSettingsFromServer();
		}

		private void GetOpenIdSettingsFromServer()
		{
			OpenIdSettingsCommand.ExecuteCommand(SetOpenIdSettings);
		}

		private void SetOpenIdSettings(OpenIdSettingsDTO settings)
		{
			if (settings != null)
			{
				// The authority is stored for every provider, but the microservice URLs and native
				// client are stored only for Edge institutions.
				SettingsHelper.Set(SettingKey.OpenIdAuthorityServer, OpenIdSettings.CommonAuthority);

				if (IsEdgeLogin)
				{
					SettingsHelper.Set(SettingKey.EdgeApiUrl, OpenIdSettings.EdgeApiUrl);

					SettingsHelper.Set(SettingKey.EngageMicroserviceUrl, OpenIdSettings.EngageMicroserviceUrl);

					SettingsHelper.Set(SettingKey.TimetableMicroServiceUrl, OpenIdSettings.TimetableMicroserviceUrl);

					SettingsHelper.Set(SettingKey.StudentSupportMicroserviceUrl, OpenIdSettings.StudentSupportMicroserviceUrl);

					SettingsHelper.Set(SettingKey.NativeClient, OpenIdSettings.NativeClient);
				}

				// Set only when non-null settings arrived, so a null result leaves it false.
				IsOpenIdSettingsUpdated = true;
			}
		}

		private async Task<OpenIdSettingsDTO> GetOpenIdSettings()
		{
			OpenIdSettings = await TorrarelApi.GetOpenIdSettings(Premises.Id);

			return OpenIdSettings;
		}

		public async Task GetUserIdentificationFromOpenIdAndProcessLogin(string accessToken)
		{
            // The token exchange is awaited outside the try, so its exceptions reach the caller;
            // only failures while processing the result are tracked.
            var loginResult = await TorrarelApi.GetAuthToken(accessToken, Premises.Id);

            try
            {
                await ProcessLoginResult(loginResult);
            }
            catch (Exception ex)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
            }
        }
		
		public async Task GetUserIdentificationFromEdgeAndProcessLogin(string oAuthToken)
		{
            var loginResult = await TorrarelApi.GetUserIdentity(oAuthToken, Premises.Id);

            try
            {
                await ProcessLoginResult(loginResult);
            }
            catch (Exception ex)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
            }
        }

		public async Task ProcessLoginResult(IApiUserIdentification loginResult)
		{
			if (loginResult != null)
			{
				// The premise is that of the institution signed in to, not of a login screen
				// opened before.
				Environment.SelectedPremise = loginResult.AuthenticationProviderCode;

				// Edge results pass without a token check, while other providers need a non-empty
				// MobileAuthenticationToken; either way the accepted terms id must equal the
				// latest, e.g. TsandcsId 3 with LatestTsandcsId 4 fails here and moves to the
				// terms branch.
				if ((loginResult.AuthenticationProviderCode == "EDGE" || 
				    (loginResult.AuthenticationProviderCode != "EDGE" && loginResult.MobileAuthenticationToken != Guid.Empty))
				    && loginResult.TsandcsId == loginResult.LatestTsandcsId)
				{
					await Environment.UpdateUserRoleInfo(loginResult);
					 var lang = Environment.TorrarelApiV2.SetLanguagePref(DomainConstants.ValidateLanguageCode(AppEnvironment.LanguageCode));
					 await lang;
					 var edgeRoles = Environment.EdgeRoles;
					 // An Edge user with no interactions and a null or empty permissions list
					 // (Any() is not true) is refused and logged out.
					 if (loginResult.AuthenticationProviderCode == "EDGE" && edgeRoles?.Interactions == null &&
                                                                             edgeRoles?.Permissions?.Any() != true)
					 {
						 await Environment.LangDialogService.ShowError(AppResources.NotAuthorizedToAccessApp);
						 Environment.Logout();
					 }
					 else if (Environment.IsLoggedIn)
					 {
						 // Timetable notifications are registered only for Edge logins with the
						 // timetable enabled, and before navigation leaves this screen.
						 if (loginResult.AuthenticationProviderCode == "EDGE" &&
						     AppEnvironment.Current.Settings.MyTimetableEnabled)
						 {
							 await AppEnvironment.Current.TimetableMicroservice
							                     .RegisterForTimetableNotificationsAsync();
						 }
						 
						 await Environment.NavigateToFirstScreen();

						AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsLoginSuccessful);
					 }
				}
				else if (loginResult.TsandcsId < loginResult.LatestTsandcsId)
				{
					// Reached when the accepted terms are older than the latest; the finally block
					// clears IsBusy even if the fetch throws.
					IsBusy = true;

					try
					{
						var latestTermsAndConditions = await TorrarelApiV2.GetLatestTermsAndConditions();

						TermsAndConditionText = latestTermsAndConditions.TermsText + "\n\n";
						IsTermsAndConditionNotAccepted = true;
					}
					finally
					{
						IsBusy = false;
					}
				}
				else if (loginResult.NeedsPasswordReset)
				{
					// Only sets the flag; the server is not called here.
					IsResetPasswordNeeded = true;
				}
				else if (loginResult.Blocked)
				{
                    await Environment.DialogService.ShowOk(
                        AppResources.Blocked,
                        String.Format(AppResources.CurrentlyBlockedFromApp, Environment.ApplicationContext.ApplicationName));
                    Environment.Logout();
                }
				else
				{
					// Catches the remaining cases, e.g. a non-Edge result with an empty token and
					// current terms that needs no reset and is not blocked, or an accepted terms
					// id above the latest.
					await DialogService.ShowError(AppResources.ErrorContactingServer);
					
				}
			}
		}

		/// <summary>
		/// The method is async void, so every failure is caught and tracked here instead of
		/// reaching the caller.
		/// </summary>
		public async void GetAcceptedTermsAndProceedLogin()
		{
			try
			{
				var loginResult = await AcceptedTerms();

                await ProcessLoginResult(loginResult);
            }
			catch (Exception ex)
			{
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
			}

		}

		private async Task<ApiUserIdentificationDTO> AcceptedTerms()
		{
			ApiUserIdentificationDTO loginResult;
			// Token-based providers send the saved AuthToken; other institutions resend the typed
			// username and password.
			if (IsOpenIdLogin || IsEdgeLogin)
				loginResult = await TorrarelApi.AcceptTermsAndConditions(Premises.Id, AuthToken, true);
			else
				loginResult = await TorrarelApi.AcceptTermsAndConditions(Premises.Id, UserName, Password, true);

			return loginResult;
		}

		public async void ResetPassword(string newPassword)
		{
			// Cleared first, so the reset request is dropped even for token logins or an empty new
			// password, which then make no server call.
			IsResetPasswordNeeded = false;

			if (!IsOpenIdLogin && !IsEdgeLogin)
			{
				try
				{
					if (!String.IsNullOrEmpty(newPassword))
					{
						IsBusy = true;
						
						var loginResult = await TorrarelApi.ResetPassword(Premises.Id, UserName, Password, newPassword);

						await ProcessLoginResult(loginResult);
					}
				}
				catch (Exception ex)
				{
					AppEnvironment.Current.AnalyticsService.TrackException(ex);
					await DialogService.ShowError(AppResources.ErrorContactingServer);
				}
				finally
				{
					IsBusy = false;
				}
			}
		}

		public void NavigateToTermsAndCondition()
		{
			// Carries both the typed credentials and the token, so the terms screen can accept for
			// either kind of login.
			var parameters = new TermsAndConditionNavigationParameter
			{
				Username = UserName,
				Password = Password,
				PremisesId = Premises.Id,
				OAuthToken = AuthToken
			};

			NavigationService.NavigateTo(AppPage.TermsAndCondition, parameters);
		}

		public void NavigateToSetPassword()
		{
			// Carries only the typed credentials, which match the username and password check in
			// ResetPassword.
			var parameters = new SetPasswordNavigationParameter
			{
				Username = UserName,
				Password = Password, 
				PremisesId = Premises.Id
			};

			NavigationService.NavigateTo(AppPage.SetPassword, parameters);
		}
	}
}
