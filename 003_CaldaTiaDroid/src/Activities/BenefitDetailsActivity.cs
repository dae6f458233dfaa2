/*
 * Shows one benefit: after the layout's views are wired, a new BenefitDetailsViewModel is created,
 * each text view is bound one way to a value and a visibility, the website text runs the website
 * command, and the view model then gets the navigation parameter from the Intent.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Benefits;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities
{
    /// <summary>A benefit: when it runs, its voucher code, details and website.</summary>
    [Activity(Label = "Benefit", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BenefitDetailsActivity : AppCompatActivityBase<BenefitDetailsViewModel>
    {
        /// <summary>
        /// WireUpControls in SetContentAndWireUp fills these from the layout views whose ids match
        /// their names; they stay null before that call.
        /// </summary>
        public TextView DetailsName { get; set; }
        public TextView DetailsStartsAt { get; set; }
        public TextView DetailsEndsAt { get; set; }
        public TextView DetailsVoucherCode { get; set; }
        public TextView DetailsText { get; set; }
        public TextView DetailsAdditionalInformation { get; set; }
        public TextView DetailsWebsite { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must come before the bindings below, which dereference these view properties.
            SetContentAndWireUp(Resource.Layout.activity_details);
            // The base class's toolbar-title subscription is already in place and picks up this
            // view model's ToolBarTitle.
            ViewModel = new BenefitDetailsViewModel();
            if (ViewModel.IsSearchIconVisible)
                AddSearchIconToToolbarWithAction();

            this.OneWayBind(ViewModel, vm => vm.Name, v => v.DetailsName.Text);
            this.OneWayBind(ViewModel, vm => vm.StartsAtDisplay, v => v.DetailsStartsAt.Text);
            // Here visibility comes from the text itself: a null or empty StartsAtDisplay gives
            // false, which ToVisibility turns into the view's visibility.
            this.OneWayBind(ViewModel, vm => vm.StartsAtDisplay, v => v.DetailsStartsAt.Visibility, x => (!string.IsNullOrEmpty(x)).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.EndsAtDisplay, v => v.DetailsEndsAt.Text);
            this.OneWayBind(ViewModel, vm => vm.IsEndsAtDisplayVisible, v => v.DetailsEndsAt.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.VoucherCode, v => v.DetailsVoucherCode.Text);
            this.OneWayBind(ViewModel, vm => vm.IsVoucherCodeVisible, v => v.DetailsVoucherCode.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Details, v => v.DetailsText.Text);
            this.OneWayBind(ViewModel, vm => vm.IsDetailsVisible, v => v.DetailsText.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.AdditionalInformation, v => v.DetailsAdditionalInformation.Text);
            this.OneWayBind(ViewModel, vm => vm.IsAdditionalInfoVisible, v => v.DetailsAdditionalInformation.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.WebsiteName, v => v.DetailsWebsite.Text);
            this.OneWayBind(ViewModel, vm => vm.IsWebsiteVisible, v => v.DetailsWebsite.Visibility, x => x.ToVisibility());
            // A tap on the website text runs NavigateToWebsiteCommand.
            this.BindCommand(ViewModel, vm => vm.NavigateToWebsiteCommand, v => v.DetailsWebsite);

            // Assigned after every binding exists, so any value the view model changes on
            // receiving it reaches the views.
            ViewModel.NavigationParameter = new NavigationParameterStore(Intent).Get<BenefitDetailsNavigationParameter>();
        }
    }
}
