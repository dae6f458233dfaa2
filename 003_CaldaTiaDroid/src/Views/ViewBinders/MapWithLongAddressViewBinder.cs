/*
 * Fills a map container with a location's address line and, when a position is given or geocoded,
 * a tappable coordinates line that opens a geo URI through the app's navigation service. The
 * address is built first and passed to the coordinate lookup. The container is cleared only after
 * that await, and it is hidden when there is neither an address nor a latitude.
 */
using System.Globalization;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.ViewBinders
{
    /// <summary>
    /// Fills an (empty) map container with the location's full address and, when the location has
    /// or geocodes to a position, a "map" line that opens the position in the phone's maps app.
    /// </summary>
    public static class MapWithLongAddressViewBinder
    {
        public static async Task BindAsync(View mapView, ILocationDtoViewModel location)
        {
            if (mapView is not ViewGroup container || location == null)
                return;

            var address = MapLocationHelper.GetAddressLineFromLocationDtoViewModel(location);
            var (latitude, longitude) = await MapLocationHelper.GetLocationForMapAsync(location.Latitude, location.Longitude, address);

            // Cleared only after the lookup, so the old children stay on screen until the new ones
            // are ready.
            container.RemoveAllViews();

            var addressView = new TextView(container.Context) { Text = address ?? string.Empty };
            container.AddView(addressView);

            if (latitude.HasValue && longitude.HasValue)
            {
                // Invariant culture keeps the decimal point: 52.5 and 13.4 give "52.5,13.4", where
                // a comma-decimal culture would break the geo URI.
                var position = string.Format(CultureInfo.InvariantCulture, "{0},{1}", latitude.Value, longitude.Value);
                var mapLink = new TextView(container.Context)
                {
                    Text = position,
                    ContentDescription = address
                };
                // The query is the escaped address, or the coordinates when the address is null,
                // e.g. "geo:52.5,13.4?q=52.5%2C13.4".
                mapLink.Click += async (sender, e) =>
                    await AppEnvironment.Current.NavigationService.OpenExternalContentAsync(
                        "geo:" + position + "?q=" + System.Uri.EscapeDataString(address ?? position));
                container.AddView(mapLink);
            }

            // Gone only when the address is blank and no latitude came back; an address alone
            // still shows.
            container.Visibility = string.IsNullOrWhiteSpace(address) && !latitude.HasValue ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
