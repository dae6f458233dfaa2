/*
 * Shows one thing to do using the same activity_details layout and the same pattern as the event
 * screen, without times, attendees or a join button. Views bind one-way to
 * ThingToDoDetailsViewModel, and phone and website taps run its commands. A map tap calls OpenMap.
 * The navigation parameter from the intent is assigned last, after every binding is attached.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Events;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Events
{
    /// <summary>A thing to do: its details, and the map, phone and website where it has them.</summary>
    [Activity(Label = "Thing to do", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ThingToDoDetailsActivity : AppCompatActivityBase<ThingToDoDetailsViewModel>
    {
        public TextView DetailsName { get; set; }
        public TextView DetailsText { get; set; }
        public TextView DetailsAdditionalInformation { get; set; }
        public TextView DetailsMap { get; set; }
        public TextView DetailsPhone { get; set; }
        public TextView DetailsWebsite { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_details);
            ViewModel = new ThingToDoDetailsViewModel();
            if (ViewModel.IsSearchIconVisible)
                AddSearchIconToToolbarWithAction();

            this.OneWayBind(ViewModel, vm => vm.Name, v => v.DetailsName.Text);
            this.OneWayBind(ViewModel, vm => vm.Details, v => v.DetailsText.Text);
            // Details is hidden when null or empty, so an item with no details text leaves the row
            // gone rather than blank.
            this.OneWayBind(ViewModel, vm => vm.Details, v => v.DetailsText.Visibility, x => (!string.IsNullOrEmpty(x)).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.AdditionalInformation, v => v.DetailsAdditionalInformation.Text);
            this.OneWayBind(ViewModel, vm => vm.IsAdditionalInformationVisible, v => v.DetailsAdditionalInformation.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Address, v => v.DetailsMap.Text);
            this.OneWayBind(ViewModel, vm => vm.MapLocation, v => v.DetailsMap.Visibility, x => (x != null).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Telephone, v => v.DetailsPhone.Text);
            this.OneWayBind(ViewModel, vm => vm.Telephone, v => v.DetailsPhone.Visibility, x => (!string.IsNullOrEmpty(x)).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.WebsiteName, v => v.DetailsWebsite.Text);
            // The website row shows WebsiteName, but its visibility depends on Website. With a URL
            // and no name, the row is visible with empty text; with a name and no URL, it stays
            // hidden.
            this.OneWayBind(ViewModel, vm => vm.Website, v => v.DetailsWebsite.Visibility, x => (!string.IsNullOrEmpty(x)).ToVisibility());
            this.BindCommand(ViewModel, vm => vm.NavigateToTelephoneCommand, v => v.DetailsPhone);
            this.BindCommand(ViewModel, vm => vm.NavigateToWebsiteCommand, v => v.DetailsWebsite);
            // MapLocation and Address are read at tap time, so the values current when the row is
            // tapped are passed.
            DetailsMap.Click += (s, e) => OpenMap(ViewModel.MapLocation, ViewModel.Address);

            ViewModel.NavigationParameter = new NavigationParameterStore(Intent).Get<ThingToDoDetailsNavigationParameter>();
        }
    }
}
