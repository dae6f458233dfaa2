using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using System.Reactive;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Droid.Activities.Institutions
{
    [Activity(MainLauncher = true, Theme = "@style/Theme.FullScreenWithBackground", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoadInstitutionsActivity : AppCompatActivityBase<LoadInstitutionsViewModel>
    {
        /// <summary>
        /// These look the view up again on every access instead of caching it.
        /// </summary>
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.progress_load_institutions);
        private Button BtnInstitution => FindViewById<Button>(Resource.Id.btn_select_institution);
        private Button BtnRetryConnection => FindViewById<Button>(Resource.Id.btn_load_retry_connection);
        private RelativeLayout MainSplashLayout { get; set; }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.activity_select_institutions);
            // The view model must be assigned before SetBindings, since each binding reads it.
            ViewModel = new LoadInstitutionsViewModel();
            SetBindings();
            // The app's start of a signed-out user goes where the first-screen routine says when
            // the pre-login screens are on (the language choice, then the intro screen); the
            // institutions come later, from the intro screen's Account tab.
            if (Intent?.Action == Intent.ActionMain && !Environment.IsLoggedIn
                && (Environment.Settings.LanguageChoiceAvailable || Environment.Settings.PreLoginScreenAvailable))
            {
                StartFirstScreen();
                return;
            }
            // The first load starts here, after the bindings exist, so the spinner and button
            // visibility follow IsBusy from the start; the retry button runs this same command
            // again.
            ViewModel.LoadPremisesCommand.ExecuteCommand();
        }

        /// <summary>This screen makes way for the first screen.</summary>
        private async void StartFirstScreen()
        {
            await Environment.NavigateToFirstScreen();
            Finish();
        }

        /// <summary>
        /// A session refused at start (its refresh token) logs out from here: when the end-session
        /// page (request code 0) returns to this screen, the logout is completed, to the intro.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 0)
                Environment.CompleteLogout();
        }

        private void SetBindings()
        {
            Progress.SetProgressBarColor(this, Resource.Color.primary_app_color_2);
            // Busy state uses ToVisibleOrInvisible while the buttons use ToVisibility, so the
            // spinner has its own rule for when it is hidden.
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, v => v.ToVisibleOrInvisible());
            this.OneWayBind(ViewModel, vm => vm.IsRetryConnectionButtonVisible, v => v.BtnRetryConnection.Visibility, v => v.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.IsSelectInstitutionButtonVisible, v => v.BtnInstitution.Visibility, v => v.ToVisibility());
            this.BindCommand(ViewModel, vm => vm.LoadPremisesCommand, v => v.BtnRetryConnection);
            this.BindCommand(ViewModel, vm => vm.SelectInstitutionCommand, v => v.BtnInstitution);
        }
    }
}
