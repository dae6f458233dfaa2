/*
 * Shows one thing-to-do item fetched by id. Nothing loads until NavigationParameter is set: each
 * non-null assignment creates a new LoadCommand for that id, closes the page if the call throws,
 * maps the result into the bindable properties and runs the command. Mapping also sets the map
 * location, from coordinates when the item has address info and otherwise by geocoding its
 * address. The website and phone commands read Website and Telephone when they run, so they act on
 * the last mapped values.
 */
using System;
using System.Globalization;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Dtos.ToDoItems;
using CaldaTia.Core.Helper;

namespace CaldaTia.Core.ViewModels.Events
{
    public class ThingToDoDetailsViewModel : LoadableViewModelBase<ApiToDoItemDTO>
    {
        #region Fields

        [Reactive] public ThingToDoDetailsNavigationParameter NavigationParameter { get; set; }
        [Reactive] public int ID { get; set; }

        [Reactive] public string ImageURL { get; set; }
        [Reactive] public string Name { get; set; }
        [Reactive] public string Details { get; set; }
        [Reactive] public string AdditionalInformation { get; set; }
        [Reactive] public string Telephone { get; set; }
        [Reactive] public string WebsiteName { get; set; }
        [Reactive] public string Website { get; set; }
        [Reactive] public string Location { get; set; }
        [Reactive] public bool HasAddressInfo { get; private set; }
        [Reactive] public double? Latitude { get; private set; }
        [Reactive] public double? Longitude { get; private set; }
        [Reactive] public string Address { get; set; }
        [Reactive] public string MapLocation { get; set; }

        [Reactive] public bool IsAdditionalInformationVisible { get; set; }



        #endregion

        #region Command Properties

        public ReactiveCommand<Unit, Unit> NavigateToWebsiteCommand { get; }

        public ReactiveCommand<Unit, Unit> NavigateToTelephoneCommand { get; }

        #endregion
        public ThingToDoDetailsViewModel()
        {

            ToolBarTitle = AppResources.to_do;
            TopLeftButtonState = TopLeftButtonState.Back;
            SearchType = SearchType.Todo;
            IsSearchIconVisible = UserRoleHelper.IsThingsToDoVisible;

            #region Command Setup

            NavigateToWebsiteCommand = CheckedCommand.CreateFromTask(() => NavigationService.OpenExternalContentAsync(Website));
            NavigateToTelephoneCommand = CheckedCommand.CreateFromTask(() => MakePhoneCallHelper.PlacePhoneCall(Telephone));

            #endregion

            // Setup navigation

            this.WhenAnyValue(v => v.NavigationParameter)
                .WhereNotNull()
                .Subscribe(_ =>
                {
                    // Recreated on every parameter assignment, so each assignment triggers a fresh
                    // fetch with its own error and result subscriptions.
                    LoadCommand = CheckedCommand.CreateFromObservable((Unit x) => TorrarelApiV2.GetThingToDo(NavigationParameter.ThingToDoId));

                    LoadCommand.ThrownExceptions
                        .Subscribe(_ =>
                        {
                            // Any exception from the load closes the current page.
                            NavigationService.FinishCurrentAppPage();
                        });

                    LoadCommand
                        .Subscribe(MapAsync);

                    ExecuteLoadCommand();
                });
        }

        /// <summary>
        /// Every property except MapLocation is set before the first await; in the branch without
        /// address info, MapLocation is filled in only when geocoding completes.
        /// </summary>
        private async void MapAsync(ApiToDoItemDTO apiToDoItem)
        {
            ID = apiToDoItem.ID;
            ImageURL = apiToDoItem.ImageURL;
            Name = apiToDoItem.Name;
            Details = apiToDoItem.Details;
            AdditionalInformation = apiToDoItem.AdditionalInformation;
            Telephone = apiToDoItem.Telephone;
            // A blank WebsiteName shows the Website value instead.
            WebsiteName = string.IsNullOrWhiteSpace(apiToDoItem.WebsiteName) ? apiToDoItem.Website : apiToDoItem.WebsiteName;
            Website = apiToDoItem.Website;
            Location = apiToDoItem.Location;
            HasAddressInfo = apiToDoItem.HasAddressInfo;
            Latitude = apiToDoItem.Latitude;
            Longitude = apiToDoItem.Longitude;
            Address = apiToDoItem.Address;
            // The section shows when any one of phone, website or additional text is non-empty.
            IsAdditionalInformationVisible = !string.IsNullOrEmpty(apiToDoItem.Telephone) || !string.IsNullOrEmpty(apiToDoItem.Website) || !string.IsNullOrEmpty(apiToDoItem.AdditionalInformation);



            // Stays null unless both coordinates exist. Invariant culture keeps a dot as the
            // decimal separator, so latitude 51.5 and longitude -0.25 give "51.5, -0.25" even
            // under a comma-decimal locale.
            string location = null;
            if (apiToDoItem.Latitude != null)

            {
                if (apiToDoItem.Longitude != null)

                {
                    location = apiToDoItem.Latitude.Value.ToString(CultureInfo.InvariantCulture) + ", " + apiToDoItem.Longitude.Value.ToString(CultureInfo.InvariantCulture);

                }
            }

            // With address info, the coordinate string, which may be null, is passed as is;
            // otherwise the address text is geocoded asynchronously.
            if (HasAddressInfo)
            {
                MapLocation = MapLocationHelper.SetMapLocation(location);
            }
            else
            {
                MapLocation = await MapLocationHelper.SetMapLocationGeocodeAsync(apiToDoItem.Address);

            }

        }
    }



}
