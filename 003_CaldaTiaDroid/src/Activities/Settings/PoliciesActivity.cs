/*
 * Holds two activities that each create their own PoliciesViewModel. The policies screen labels
 * two buttons and binds each to a command that opens its policy. The detail screen reads the
 * navigation parameter, shows progress while IsBusy is true, shows PolicyString, and then runs
 * LoadPolicyDetailsCommand with the Type the parameter gave.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Core.Extensions;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.Settings
{
    /// <summary>The policies (AppPage.Policies): the privacy policy and the terms and conditions, each opening its text.</summary>
    [Activity(Label = "Policies", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PoliciesActivity : AppCompatActivityBase<PoliciesViewModel>
    {
        /// <summary>
        /// Each property looks its button up on every access, so it works only after the layout is
        /// set.
        /// </summary>
        private Button Privacy => FindViewById<Button>(Resource.Id.policies_privacy);
        private Button Terms => FindViewById<Button>(Resource.Id.policies_terms);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.policies);
            // The view model is created after the layout is set and before any binding, which
            // needs it.
            ViewModel = new PoliciesViewModel();

            Privacy.Text = AppResources.privacy_policy;
            Terms.Text = AppResources.terms_and_conditions;
            // BindCommand runs the command on tap and keeps the button enabled only while the
            // command can execute.
            this.BindCommand(ViewModel, vm => vm.NavigateToPolicyDetailCommand, v => v.Privacy);
            this.BindCommand(ViewModel, vm => vm.NavigateToTermsAndConditionCommand, v => v.Terms);
        }
    }

    /// <summary>A policy's text (AppPage.PolicyDetail), loaded from the server for the policy the navigation names.</summary>
    [Activity(Label = "Policy", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PolicyDetailActivity : AppCompatActivityBase<PoliciesViewModel>
    {
        private ProgressBar Progress => FindViewById<ProgressBar>(Resource.Id.policy_progress);
        private TextView PolicyText => FindViewById<TextView>(Resource.Id.policy_text);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.policy_detail);
            ViewModel = new PoliciesViewModel();
            // Supplies the Type passed to the load command below.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            // The progress bar shows only while IsBusy is true.
            this.OneWayBind(ViewModel, vm => vm.IsBusy, v => v.Progress.Visibility, busy => busy.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.PolicyString, v => v.PolicyText.Text);
            // The load runs after both bindings, so the busy state and the loaded text reach the
            // views.
            ViewModel.LoadPolicyDetailsCommand.ExecuteCommand(ViewModel.Type);
        }
    }
}
