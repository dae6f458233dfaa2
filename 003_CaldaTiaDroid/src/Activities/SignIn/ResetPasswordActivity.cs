/*
 * Lays out the set-password form with a fresh ResetPasswordViewModel, which is used only for the
 * toolbar title; all checks happen in the Save click handler. That handler ends in one of three
 * ways: it does nothing for an empty first field, shows an error dialog for a mismatch, or
 * finishes the page with the password as its result.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.SignIn
{
    /// <summary>
    /// The new password a sign-in must set (AppPage.SetPassword): typed twice; when both agree it
    /// goes back to the login screen (in the SetPasswordNavigationParameter's Password), which sets
    /// it with the old credentials and goes on signing in.
    /// </summary>
    [Activity(Label = "Set password", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ResetPasswordActivity : AppCompatActivityBase<ResetPasswordViewModel>
    {
        private EditText NewPasswordText => FindViewById<EditText>(Resource.Id.reset_password_new);
        private EditText ConfirmPasswordText => FindViewById<EditText>(Resource.Id.reset_password_confirm);
        private Button SaveButton => FindViewById<Button>(Resource.Id.reset_password_save);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.signin_reset_password);
            ViewModel = new ResetPasswordViewModel();

            this.OneWayBind(ViewModel, vm => vm.ToolBarTitle, v => v.ToolbarTitle.Text);
            SaveButton.Click += async (s, e) =>
            {
                var newPassword = NewPasswordText.Text;
                // Only the first field is tested, so pressing Save with both fields empty does
                // nothing and shows no message.
                if (string.IsNullOrEmpty(newPassword))
                    return;

                // This is an exact string comparison, so "abc" against "abc " counts as a mismatch
                // and keeps the page open.
                if (newPassword != ConfirmPasswordText.Text)
                {
                    await Environment.DialogService.ShowError(AppResources.PasswordNotMatched);
                    return;
                }

                // When the launching Intent carries no parameter, a new one is made, so a password
                // is returned either way.
                var parameter = new NavigationParameterStore(Intent).Get<SetPasswordNavigationParameter>() ?? new SetPasswordNavigationParameter();
                parameter.Password = newPassword;
                Environment.NavigationService.SetResultAndFinish(AppPage.SetPassword, parameter);
            };
        }
    }
}
