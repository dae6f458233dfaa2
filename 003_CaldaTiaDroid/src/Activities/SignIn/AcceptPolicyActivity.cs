/*
 * Builds the terms screen on a fresh AcceptPolicyViewModel, binds its title and busy spinner, then
 * starts LoadTerms without awaiting it, so OnCreate returns while the request runs. Accept stays
 * disabled until terms arrive, and then it returns the launching parameter as this page's result.
 * Decline finishes without setting a result, which the opener receives as cancelled.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using System.Reactive.Linq;
using StudentEngage.Models.Dtos.General;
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
    /// The terms and conditions a sign-in must accept (AppPage.TermsAndCondition): the latest terms,
    /// Accept (answers the login screen, which accepts them and goes on) and Decline (back to the
    /// login screen, not signed in).
    /// </summary>
    [Activity(Label = "Terms and conditions", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AcceptPolicyActivity : AppCompatActivityBase<AcceptPolicyViewModel>
    {
        /// <summary>
        /// Each access looks the view up again, so these properties work only once
        /// SetContentAndWireUp has set the layout.
        /// </summary>
        private TextView TermsText => FindViewById<TextView>(Resource.Id.accept_policy_text);
        private Button AcceptButton => FindViewById<Button>(Resource.Id.accept_policy_accept);
        private Button DeclineButton => FindViewById<Button>(Resource.Id.accept_policy_decline);
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.accept_policy_progress);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentAndWireUp(Resource.Layout.signin_accept_policy);
            ViewModel = new AcceptPolicyViewModel();

            this.OneWayBind(ViewModel, vm => vm.ToolBarTitle, v => v.ToolbarTitle.Text);
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, v => v.ToVisibility());

            AcceptButton.Text = AppResources.Accept;
            DeclineButton.Text = AppResources.Decline;
            // Disabled so nothing can be accepted before any terms are shown; LoadTerms enables it
            // only when a terms object comes back.
            AcceptButton.Enabled = false;
            // The TermsAndConditionNavigationParameter read from the launching Intent goes back
            // unchanged as the result.
            AcceptButton.Click += (s, e) => Environment.NavigationService.SetResultAndFinish(AppPage.TermsAndCondition, new NavigationParameterStore(Intent).Get<TermsAndConditionNavigationParameter>());
            DeclineButton.Click += (s, e) => Finish();

            LoadTerms();
        }

        private async void LoadTerms()
        {
            ViewModel.IsBusy = true;
            TermsAndConditionsDTO terms = null;
            try
            {
                terms = await Environment.TorrarelApiV2.GetLatestTermsAndConditions();
            }
            catch (Exception ex)
            {
                Environment.AnalyticsService.TrackException(ex);
            }
            finally
            {
                // This sits in finally so the spinner also hides when the request fails.
                ViewModel.IsBusy = false;
            }

            // A failed request leaves terms null, for example after a network error. The not-found
            // text then shows and Accept stays disabled.
            TermsText.Text = terms?.TermsText ?? AppResources.TermsAndConditionsNotFound;
            AcceptButton.Enabled = terms != null;
        }
    }
}
