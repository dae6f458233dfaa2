using System;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.Main
{
	/// <summary>
	/// The user-name-and-password sign-in behind LoginWithUserNameAndPasswordCommand.
	/// </summary>
	public partial class LoginViewModel
	{
		/// <summary>
		/// Signs in with the typed user name and password at the chosen institution. The wrapper
		/// stores the session of a successful answer; ProcessLoginResult then goes on (terms,
		/// password reset, blocked user or the first screen). A refused sign-in (no answer, or an
		/// authentication error) shows the login error; any other failure is tracked and shown as a
		/// server error.
		/// </summary>
		private async Task TryLoginWithUsernameAndPassword()
		{
			if (Premises == null || string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
			{
				return;
			}

			try
			{
				var loginResult = await TorrarelApi.LoginWithUserNameAndPassword(UserName, Password, Premises.Id);

				if (loginResult == null)
				{
					await DialogService.ShowError(AppResources.LoginError);
					return;
				}

				await ProcessLoginResult(loginResult);
			}
			catch (TorrarelApiException ex) when (ex.Response?.ResponseCode == ResponseStatusCode.AuthenticationError)
			{
				await DialogService.ShowError(AppResources.LoginError);
			}
			catch (Exception ex)
			{
				AppEnvironment.Current.AnalyticsService.TrackException(ex);
				await DialogService.ShowError(AppResources.ErrorContactingServer);
			}
		}
	}
}
