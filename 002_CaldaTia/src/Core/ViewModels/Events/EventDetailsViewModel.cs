/*
 * Loads one event from the API once a navigation parameter is set, copies its fields into bindable
 * properties, and offers commands to join or leave, open the website, place a call and list
 * attendees. Assigning NavigationParameter builds and runs the load command, and each result
 * passes through MapAsync, which fills the display state and resolves a map location. Join and
 * leave flip the local attendance state and count first, then call the API, and flip them back if
 * the call throws. The attendee count text and the button label follow UserIsAttending through
 * subscriptions made in MapAsync.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Events;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.Network;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Environment;
using System.Collections.Generic;
using System.Globalization;

namespace CaldaTia.Core.ViewModels.Events
{
    public class EventDetailsViewModel : LoadableViewModelBase<ApiEventDTO>
    {
        [Reactive]
        public EventDetailsNavigationParameter NavigationParameter { get; set; }

        [Reactive]
        public int ID { get; private set; }

        [Reactive]
        public string ImageURL { get; private set; }

        [Reactive]
        public string Name { get; private set; }

        [Reactive]
        public string StartsAtDisplay { get; private set; }

        [Reactive]
        public string EndsAtDisplay { get; private set; }

        [Reactive]
        public string Address { get; private set; }

        [Reactive]
        public string Location { get; private set; }

        [Reactive]
        public bool HasAddressInfo { get; private set; }

        [Reactive]
        public double? Latitude { get; private set; }

        [Reactive]
        public double? Longitude { get; private set; }

        [Reactive]
        public string EventDetails { get; private set; }

        [Reactive]
        public string AdditionalInformationDetails { get; private set; }

        [Reactive]
        public string Telephone { get; private set; }

        [Reactive]
        public string WebsiteName { get; private set; }

        [Reactive]
        public string Website { get; private set; }

        [Reactive]
        public bool UserIsAttending { get; private set; }

        [Reactive]
        public int NumberOfAttendees { get; private set; }

        [Reactive]
        public string NumberOfAttendeesDisplay { get; private set; }

        [Reactive]
        public string BottomButtonString { get; private set; }

        [Reactive]
        public string MapLocation { get; private set; }

        [Reactive]
        public bool IsDetailsVisible { get; private set; }

        [Reactive]
        public bool IsAdditionalInformationDetailsVisible { get; private set; }

        [Reactive]
        public bool IsPhoneVisible { get; private set; }

        [Reactive]
        public bool IsWebsiteVisible { get; private set; }

        [Reactive]
        public bool IsCanJoinVisible { get; private set; }

        public ReactiveCommand<Unit, Unit> NavigateToAttendeesListCommand { get; set; }
        public ReactiveCommand<Unit, Unit> AttendOrLeaveCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToWebsiteCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToTelephoneCommand { get; set; }
        /// <summary>
        /// Read from the role helper on each access, so it reflects the current user's role rather
        /// than a value stored at construction.
        /// </summary>
        public bool IsBottomButtonVisible => UserRoleHelper.CanJoinEvents;

        public EventDetailsViewModel() => Setup();

        public EventDetailsViewModel(ApiEventDTO event2)
        {
            Setup();
        }

        private void Setup()
        {
            SearchType = SearchType.Events;
            ToolBarTitle = Localization.Resources.AppResources.Events;
            TopLeftButtonState = TopLeftButtonState.Back;
            IsSearchIconVisible = UserRoleHelper.IsEventsVisible;

            NavigateToWebsiteCommand = ReactiveCommand.CreateFromTask(() => NavigationService.OpenExternalContentAsync(Website));

            NavigateToTelephoneCommand = ReactiveCommand.CreateFromTask(() => MakePhoneCallHelper.PlacePhoneCall(Telephone));

            // Each non-null parameter replaces LoadCommand with one bound to that event id,
            // subscribes MapAsync to its results and runs it at once, so the screen starts loading
            // as soon as the parameter is assigned.
            this.WhenAnyValue(v => v.NavigationParameter)
                .WhereNotNull()
                .Subscribe(n =>
               {
                   LoadCommand = ReactiveCommand.CreateFromObservable((Unit x) => TorrarelApiV2.GetEvent(n.EventId));
                   LoadCommand.Subscribe(MapAsync);
                   ExecuteLoadCommand();
               });

            AttendOrLeaveCommand = ReactiveCommand.CreateFromTask(AttendOrLeave);

            // AttendOrLeave toggles the state before the API call, so a failed call is undone here
            // by toggling back, which restores both the flag and the count.
            AttendOrLeaveCommand.ThrownExceptions
                .Subscribe(x =>
                {
                    ToggleAttendStatus();
                });

            // Enabled only while ID is above zero; ID stays 0 until MapAsync has copied in a
            // loaded event, so the list cannot open for an unloaded event.
            NavigateToAttendeesListCommand = ReactiveCommand.Create(() => NavigationService.NavigateTo(AppPage.EventAttendees, new EventAttendeesListNavigationParameter
            {
                EventId = ID
            }),
            this
                .WhenAnyValue(x => x.ID)
                .Select(x => x > 0));
        }

        /// <summary>
        /// Runs for each value the load command produces; the map location is set last and may
        /// arrive after an await.
        /// </summary>
        async void MapAsync(ApiEventDTO e)
        {
            ID = e.ID;
            ImageURL = e.ImageURL;
            Name = e.Name;
            Address = e.Address;
            Location = e.Location;
            HasAddressInfo = e.HasAddressInfo;
            Latitude = e.Latitude;
            Longitude = e.Longitude;
            EventDetails = e.EventDetails;
            AdditionalInformationDetails = e.AdditionalInformation;
            Telephone = e.Telephone;

            // A blank or whitespace-only display name falls back to the raw website address.
            if(!string.IsNullOrWhiteSpace(e.WebsiteName))
            {
                WebsiteName = e.WebsiteName;
            }
            else
            {
                WebsiteName = e.Website;
            }

            Website = e.Website;
            NumberOfAttendees = e.NumberOfAttendees;
            UserIsAttending = e.UserIsAttending;
            // The join control needs both a role that may join events and an event that allows
            // joining.
            IsCanJoinVisible = IsBottomButtonVisible && e.CanJoin;

            // WhenAnyValue emits the current value at once, so the text is set immediately, for
            // example 12 becomes "(12)", and it updates on every later change.
            this.WhenAnyValue(x => x.NumberOfAttendees).Subscribe((int x) =>
            {
                NumberOfAttendeesDisplay = $"({x})";
            }
            );

            // The label shows the action the button will take: leave while attending, join
            // otherwise.
            this.WhenAnyValue(v => v.UserIsAttending)
                .Subscribe(isAttending =>
                {
                    
                    if(isAttending)
                    {
                        BottomButtonString = Localization.Resources.AppResources.LeaveEvent;
                    }
                    else
                    {
                        BottomButtonString = Localization.Resources.AppResources.JoinEvent;
                    }
                });

            StartsAtDisplay = e.StartsAtUtc.ToFullDateAtTimeString();
            EndsAtDisplay = e.EndsAtUtc.ToFullDateAtTimeString();

            // These checks use IsNullOrEmpty, so whitespace-only text still counts as present.
            IsAdditionalInformationDetailsVisible = !string.IsNullOrEmpty(e.AdditionalInformation);
            IsPhoneVisible = !string.IsNullOrEmpty(e.Telephone);
            IsWebsiteVisible = !string.IsNullOrEmpty(e.Website);
            IsDetailsVisible = !string.IsNullOrEmpty(e.EventDetails);

            string pinLocation = null;

            // Invariant culture keeps a dot as the decimal separator whatever the device locale,
            // so 51.5 and -0.12 give "51.5, -0.12"; if either coordinate is missing the pin stays
            // null.
            if (e.Latitude != null && e.Longitude != null)
            {
                pinLocation = e.Latitude.Value.ToString(CultureInfo.InvariantCulture) + ", " + e.Longitude.Value.ToString(CultureInfo.InvariantCulture);
            }

            // With address info the pin coordinates are used directly; otherwise the address text
            // is geocoded.
            if (HasAddressInfo)
            {
              MapLocation = MapLocationHelper.SetMapLocation(pinLocation);
            }
            else
            {
                MapLocation = await MapLocationHelper.SetMapLocationGeocodeAsync(e.Address);
            }
        }

        private async Task AttendOrLeave()
        {
            // After this toggle UserIsAttending holds the target state, so true means the user is
            // joining.
            ToggleAttendStatus();

            var props = new Dictionary<string, string>();

            props.Add(AppConstants.AnalyticsEventID, ID.ToString());

            if (UserIsAttending)
            {
                await TorrarelApiV2.JoinEvent(ID);
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsJoinedAnEvent, props);
            }
            else
            {
                await TorrarelApiV2.LeaveEvent(ID);
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsLeftAnEvent, props);
            }
        }

        private void ToggleAttendStatus()
        {
            UserIsAttending = !UserIsAttending;

            // Keeps the count in step with the flag: with 5 attendees and not attending, one
            // toggle gives attending and 6, and toggling back gives 5.
            NumberOfAttendees = UserIsAttending ? NumberOfAttendees + 1 : NumberOfAttendees - 1;
        }
    }
}
