/*
 * Shows policy text (privacy policy or terms and conditions) and offers navigation to the detail
 * page for each. ReadNavigationParameter picks the policy type and toolbar title from the incoming
 * parameter, and LoadPolicyDetailsCommand fetches the matching text with IsBusy set while it runs.
 * If no text arrives, a localized "not found" message is shown in its place.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.General;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    public class PoliciesViewModel : ViewModelBase
    {
        [Reactive] public string PolicyString { get; set; }
        [Reactive] public PolicyType Type { get; set; }
        [Reactive] public bool IsBusy { get; set; }
        [Reactive] public ReactiveCommand<Unit, Unit> NavigateToPolicyDetailCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToTermsAndConditionCommand { get; set; }
        public ReactiveCommand<PolicyType, Unit> LoadPolicyDetailsCommand { get; set; }

        public PoliciesViewModel()
        {
            ToolBarTitle = AppResources.policies_title;
            TopLeftButtonState = TopLeftButtonState.Back;
            LoadPolicyDetailsCommand = ReactiveCommand.CreateFromTask<PolicyType>(LoadPolicyDetails);

            // IsBusy follows the load command, so it is true only while a fetch is in progress.
            LoadPolicyDetailsCommand.IsExecuting.Subscribe(x =>
            {
                IsBusy = x;
            });
            // Both commands open the same PolicyDetail page, each with a fixed policy type in its
            // parameter.
            NavigateToPolicyDetailCommand = ViewModelBase.CreateNavigationCommand(AppPage.PolicyDetail,
                new PolicyDetailNavigationParameter { PolicyType = PolicyType.PrivacyPolicy });
            NavigateToTermsAndConditionCommand = ViewModelBase.CreateNavigationCommand(AppPage.PolicyDetail,
                new PolicyDetailNavigationParameter { PolicyType = PolicyType.TermsAndCondition });


        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var navigationType = store.Get<PolicyDetailNavigationParameter>().PolicyType;
            Type = navigationType;
            // A PrivacyPolicy type gets the privacy title; every other type gets the terms title.
            ToolBarTitle = Type == PolicyType.PrivacyPolicy || Type == PolicyType.PrivacyPolicy ? AppResources.privacy_policy : AppResources.terms_and_conditions;
        }

        private async Task LoadPolicyDetails(PolicyType type)
        {
            switch (type)
            {
                case PolicyType.PrivacyPolicy:
                    var privacyPolicy = await TorrarelApi.GetPrivacyPolicy();
                    // A null privacy policy leaves PolicyString unchanged, so text from an earlier
                    // load stays.
                    if (privacyPolicy is not null)
                        PolicyString = privacyPolicy;
                    break;
                case PolicyType.TermsAndCondition:
                    var termsAndConditon = await TorrarelApiV2.GetLatestTermsAndConditions();
                    PolicyString = termsAndConditon.TermsText;
                    break;
            }

            // The fallback depends only on the type: PrivacyPolicy gives PrivacyPolicyNotFound,
            // and any other type, e.g. TermsAndCondition with null TermsText, gives
            // TermsAndConditionsNotFound.
            if (PolicyString is null)
            {
                PolicyString = type is PolicyType.PrivacyPolicy ? AppResources.PrivacyPolicyNotFound : AppResources.TermsAndConditionsNotFound;
            }
        }
    }
}
