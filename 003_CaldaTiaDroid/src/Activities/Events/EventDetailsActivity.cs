/*
 * Shows one event from EventDetailsViewModel through one-way ReactiveUI bindings, and wires the
 * tappable rows to view-model commands. OnCreate runs in a fixed order: base setup and the shared
 * activity_details layout, then a fresh view model, then the bindings and commands. The navigation
 * parameter from the intent comes last, so every binding is already attached when the view model
 * learns which event it shows. The map row is the only row handled directly, through OpenMap,
 * rather than through a command.
 */
using System;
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
    /// <summary>
    /// An event: when it runs, its details, the map, phone and website, its attendees, and the
    /// button that joins or leaves it.
    /// </summary>
    [Activity(Label = "Event", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventDetailsActivity : AppCompatActivityBase<EventDetailsViewModel>
    {
        public TextView DetailsName { get; set; }
        public TextView DetailsStartsAt { get; set; }
        public TextView DetailsEndsAt { get; set; }
        public TextView DetailsText { get; set; }
        public TextView DetailsAdditionalInformation { get; set; }
        public TextView DetailsMap { get; set; }
        public TextView DetailsPhone { get; set; }
        public TextView DetailsWebsite { get; set; }
        public TextView DetailsAttendees { get; set; }
        public Button DetailsAttendButton { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_details);
            ViewModel = new EventDetailsViewModel();
            // The toolbar search icon is added once, from the view model's value at creation; a
            // later change to IsSearchIconVisible neither adds nor removes it.
            if (ViewModel.IsSearchIconVisible)
                AddSearchIconToToolbarWithAction();

            this.OneWayBind(ViewModel, vm => vm.Name, v => v.DetailsName.Text);
            this.OneWayBind(ViewModel, vm => vm.StartsAtDisplay, v => v.DetailsStartsAt.Text);
            this.OneWayBind(ViewModel, vm => vm.EndsAtDisplay, v => v.DetailsEndsAt.Text);
            // Start and end times, and the attendee count below, show only for an ID above zero;
            // an ID of 0 or less hides them whatever their text holds.
            this.OneWayBind(ViewModel, vm => vm.ID, v => v.DetailsStartsAt.Visibility, id => (id > 0).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.ID, v => v.DetailsEndsAt.Visibility, id => (id > 0).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.EventDetails, v => v.DetailsText.Text);
            this.OneWayBind(ViewModel, vm => vm.IsDetailsVisible, v => v.DetailsText.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.AdditionalInformationDetails, v => v.DetailsAdditionalInformation.Text);
            this.OneWayBind(ViewModel, vm => vm.IsAdditionalInformationDetailsVisible, v => v.DetailsAdditionalInformation.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Address, v => v.DetailsMap.Text);
            // The map row is visible whenever MapLocation is non-null, even if Address is empty.
            this.OneWayBind(ViewModel, vm => vm.MapLocation, v => v.DetailsMap.Visibility, x => (x != null).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.Telephone, v => v.DetailsPhone.Text);
            this.OneWayBind(ViewModel, vm => vm.IsPhoneVisible, v => v.DetailsPhone.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.WebsiteName, v => v.DetailsWebsite.Text);
            this.OneWayBind(ViewModel, vm => vm.IsWebsiteVisible, v => v.DetailsWebsite.Visibility, x => x.ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.NumberOfAttendeesDisplay, v => v.DetailsAttendees.Text);
            this.OneWayBind(ViewModel, vm => vm.ID, v => v.DetailsAttendees.Visibility, id => (id > 0).ToVisibility());
            this.OneWayBind(ViewModel, vm => vm.BottomButtonString, v => v.DetailsAttendButton.Text);
            this.OneWayBind(ViewModel, vm => vm.IsCanJoinVisible, v => v.DetailsAttendButton.Visibility, x => x.ToVisibility());
            // BindCommand hooks each command to the view's Click event and enables or disables the
            // view from the command's CanExecute.
            this.BindCommand(ViewModel, vm => vm.AttendOrLeaveCommand, v => v.DetailsAttendButton);
            this.BindCommand(ViewModel, vm => vm.NavigateToAttendeesListCommand, v => v.DetailsAttendees);
            this.BindCommand(ViewModel, vm => vm.NavigateToTelephoneCommand, v => v.DetailsPhone);
            this.BindCommand(ViewModel, vm => vm.NavigateToWebsiteCommand, v => v.DetailsWebsite);
            // MapLocation and Address are read when the row is tapped, so any update made after
            // the bindings were set is used.
            DetailsMap.Click += (s, e) => OpenMap(ViewModel.MapLocation, ViewModel.Address);

            ViewModel.NavigationParameter = new NavigationParameterStore(Intent).Get<EventDetailsNavigationParameter>();
        }
    }
}
