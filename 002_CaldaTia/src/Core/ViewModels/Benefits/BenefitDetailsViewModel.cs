/*
 * Shows one benefit's details as reactive properties. Map copies a fetched DTO into display
 * strings and derives the visibility flags from which fields are present. Setup runs for both
 * constructors. Whenever NavigationParameter becomes non-null, it builds a LoadCommand that
 * fetches that BenefitId, routes the result into Map, and executes it. The constructor that takes
 * a DTO maps it immediately, so the page can be filled without a fetch.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Benefits;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Benefits
{
    public class BenefitDetailsViewModel : LoadableViewModelBase<ApiBenefitDTO>
    {
        [Reactive]
        public BenefitDetailsNavigationParameter NavigationParameter { get; set; }
        
        [Reactive]
        public int ID { get; set; }

        [Reactive]
        public string ImageURL { get; private set; }

        [Reactive]
        public string Name { get; private set; }

        [Reactive]
        public string StartsAtDisplay { get; private set; }

        [Reactive]
        public string EndsAtDisplay { get; private set; }

        [Reactive]
        public string VoucherCode { get; private set; }

        [Reactive]
        public string Details { get; private set; }
        
        [Reactive]
        public string AdditionalInformation { get; private set; }
        
        [Reactive]
        public string WebsiteName { get; private set; }

        [Reactive]
        public string Website { get; private set; }
        
        [Reactive]
        public bool IsEndsAtDisplayVisible { get; private set; }

        [Reactive]
        public bool IsDetailsVisible { get; private set; }
        
        [Reactive]
        public bool IsVoucherCodeVisible { get; private set; }

        [Reactive]
        public bool IsAdditionalDetailsVisible { get; private set; }
        
        [Reactive]
        public bool IsAdditionalInfoVisible { get; private set; }

        [Reactive]
        public bool IsWebsiteVisible { get; private set; }

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> NavigateToWebsiteCommand { get; set; }
        
        /// <summary>
        /// Nothing loads until NavigationParameter is set, because the fetch is wired inside
        /// Setup's subscription.
        /// </summary>
        public BenefitDetailsViewModel()
        {
            Setup();
        }

        public BenefitDetailsViewModel(ApiBenefitDTO b)
        {
            // Map runs before Setup, and Setup only sets toolbar, search and command state, so the
            // mapped values are kept.
            Map(b);
            Setup();
        }

        private void Setup()
        {
            IsSearchIconVisible = UserRoleHelper.IsBenefitsVisible;

            ToolBarTitle = AppResources.Benefits;

            TopLeftButtonState = TopLeftButtonState.Back;
            
            this.SearchType = SearchType.Benefit;

            // Website is read when the command executes, not when it is created, so the command
            // opens the URL from the latest Map.
            NavigateToWebsiteCommand = ReactiveCommand.CreateFromTask(() => NavigationService.OpenExternalContentAsync(Website));

            // WhenAnyValue emits the current value first, and WhereNotNull drops the initial null.
            // Each later non-null parameter replaces LoadCommand with one that fetches the new
            // BenefitId.
            this.WhenAnyValue(v => v.NavigationParameter)
                .WhereNotNull()
                .Subscribe(n =>
                {
                    LoadCommand = ReactiveCommand.CreateFromObservable((System.Reactive.Unit x) => TorrarelApiV2.GetBenefit(n.BenefitId));
                    
                    // The subscription is attached before execution so the first result reaches
                    // Map.
                    LoadCommand.Subscribe(Map);

                    ExecuteLoadCommand();
                });
        }

        private void Map(ApiBenefitDTO e)
        {
            ID = e.ID;
            ImageURL = e.ImageURL;
            Name = e.Name;
            VoucherCode = e.VoucherCode;
            Details = e.Details;
            AdditionalInformation = e.AdditionalInformation;
            // If WebsiteName is null, empty or whitespace, the raw Website is shown as the link
            // text instead.
            WebsiteName = string.IsNullOrWhiteSpace(e.WebsiteName) ? e.Website : e.WebsiteName;
            Website = e.Website;

            StartsAtDisplay = e.StartsAtUtc.ToFullDateAtTimeString();
            // A null ExpiresOnUtc leaves EndsAtDisplay null, which hides the end date through
            // IsEndsAtDisplayVisible.
            EndsAtDisplay = e.ExpiresOnUtc?.ToFullDateAtTimeString();
            
            #region Visibility bindings

            IsEndsAtDisplayVisible = !string.IsNullOrEmpty(EndsAtDisplay);
            IsVoucherCodeVisible = !string.IsNullOrEmpty(e.VoucherCode);
            IsDetailsVisible = !string.IsNullOrEmpty(e.Details);
            // The ?? operator only skips nulls. For example, if AdditionalInformation is "" and
            // Website is "x", the expression picks "", so IsAdditionalDetailsVisible is false
            // while IsWebsiteVisible is true.
            var additionalInfoOrWebsite = e.AdditionalInformation ?? e.Website ?? "";
            IsAdditionalDetailsVisible = !string.IsNullOrWhiteSpace(additionalInfoOrWebsite);
            IsAdditionalInfoVisible = !string.IsNullOrWhiteSpace(e.AdditionalInformation);
            IsWebsiteVisible = !string.IsNullOrWhiteSpace(e.Website);
            #endregion
        }
    }
}
