using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Services.Authentication;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.SignIn
{
    /// <summary>
    /// Sign-in with user name and password (AppPage.Login) at the institution of its
    /// LoginNavigationParameter. Without one (after a logout) it is the institution this device
    /// signed in at (its stored subdomain, or the only one); with none known, the institutions are
    /// loaded again. The terms and set-password steps the server demands open as screens that
    /// answer this one; the login goes on from their answer.
    /// </summary>
    [Activity(Label = "Log in", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginActivity : AppCompatActivityBase<LoginViewModel>
    {
        private TextView InstitutionName => FindViewById<TextView>(Resource.Id.login_institution_name);
        private EditText UserNameText => FindViewById<EditText>(Resource.Id.login_user_name);
        private EditText PasswordText => FindViewById<EditText>(Resource.Id.login_password);
        private Button LoginButton => FindViewById<Button>(Resource.Id.login_button);
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.login_progress);

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.signin_login);

            var parameter = new NavigationParameterStore(Intent).Get<LoginNavigationParameter>();
            Progress.Visibility = ViewStates.Visible;
            var institutionId = await FindInstitutionId(parameter);
            if (institutionId == null)
            {
                Environment.NavigationService.NavigateTo(AppPage.LoadInstitutions);
                Finish();
                return;
            }

            // After a logout at a single sign-on institution, its own sign-in opens instead.
            var institution = Environment.Premises.First(p => p.Id == institutionId);
            if (parameter == null && institution.AuthenticationProviderCode is "OPENID" or "EDGE")
            {
                LoginNavigationHandler.Handle(institution);
                Finish();
                return;
            }

            ViewModel = new LoginViewModel(institutionId.Value)
            {
                UserName = parameter?.UserNamePrefill,
                Password = parameter?.PasswordPrefill
            };
            SetBindings();
        }

        /// <summary>
        /// The login view model reads its institution from the cached institutions, so they are
        /// loaded first when a logout has cleared them.
        /// </summary>
        private async Task<int?> FindInstitutionId(LoginNavigationParameter parameter)
        {
            await Environment.SetPremisesandSubDomainAsync();
            var premises = Environment.Premises;
            if (premises == null || premises.Count == 0)
                return null;

            if (parameter != null)
                return premises.Any(p => p.Id == parameter.InstitutionId) ? parameter.InstitutionId : null;

            var institution = premises.Count == 1 ? premises[0] : premises.FirstOrDefault(p => p.Subdomain == Environment.LocationSubdomain);
            return institution?.Id;
        }

        private void SetBindings()
        {
            this.OneWayBind(ViewModel, vm => vm.Premises.Name, v => v.InstitutionName.Text);
            this.Bind(ViewModel, vm => vm.UserName, v => v.UserNameText.Text);
            this.Bind(ViewModel, vm => vm.Password, v => v.PasswordText.Text);
            this.OneWayBind(ViewModel, vm => vm.IsLoginButtonVisible, v => v.LoginButton.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, v => v.ToVisibility());
            this.BindCommand(ViewModel, vm => vm.LoginWithUserNameAndPasswordCommand, v => v.LoginButton);

            // The flags are cleared again once the step is open, so a second demand opens it again.
            ViewModel.WhenAnyValue(vm => vm.IsTermsAndConditionNotAccepted)
                     .Where(x => x)
                     .ObserveOn(RxApp.MainThreadScheduler)
                     .Subscribe(_ =>
                     {
                         ViewModel.IsTermsAndConditionNotAccepted = false;
                         ViewModel.NavigateToTermsAndCondition();
                     });
            ViewModel.WhenAnyValue(vm => vm.IsResetPasswordNeeded)
                     .Where(x => x)
                     .ObserveOn(RxApp.MainThreadScheduler)
                     .Subscribe(_ =>
                     {
                         ViewModel.IsResetPasswordNeeded = false;
                         ViewModel.NavigateToSetPassword();
                     });
        }

        /// <summary>
        /// Accepted terms go on with the login (accepting them with the typed credentials); a new
        /// password comes back in the SetPasswordNavigationParameter and is set. A declined or
        /// abandoned step leaves the user here, not signed in.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode != Result.Ok || ViewModel == null)
                return;

            if (requestCode == (int)AppPage.TermsAndCondition)
            {
                ViewModel.GetAcceptedTermsAndProceedLogin();
            }
            else if (requestCode == (int)AppPage.SetPassword)
            {
                ViewModel.ResetPassword(new NavigationParameterStore(data).Get<SetPasswordNavigationParameter>()?.Password);
            }
        }
    }
}
