using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Devices.Sensors;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Core.ViewModels.Base
{
    /// <summary>
    /// Map positions for detail screens. A map location is the text "latitude, longitude" (for
    /// example "51.5, -0.12"), or null when there is nothing to show; addresses are turned into
    /// positions by the platform's geocoder.
    /// </summary>
    public static class MapLocationHelper
    {
        /// <summary>
        /// The pin text as given; blank text means no pin.
        /// </summary>
        public static string SetMapLocation(string location)
        {
            return string.IsNullOrWhiteSpace(location) ? null : location.Trim();
        }

        /// <summary>
        /// The first geocoded position of the address as pin text, or null when the address is
        /// blank, unknown or the geocoder fails.
        /// </summary>
        public static async Task<string> SetMapLocationGeocodeAsync(string address)
        {
            var position = await GeocodeAsync(address);
            return position is null
                ? null
                : string.Format(CultureInfo.InvariantCulture, "{0}, {1}", position.Latitude, position.Longitude);
        }

        /// <summary>
        /// The given coordinates when both are known, otherwise the address geocoded; both null
        /// when neither gives a position.
        /// </summary>
        public static async Task<(double? Latitude, double? Longitude)> GetLocationForMapAsync(double? latitude, double? longitude, string address)
        {
            if (latitude.HasValue && longitude.HasValue)
            {
                return (latitude, longitude);
            }

            var position = await GeocodeAsync(address);
            return position is null ? (null, null) : (position.Latitude, position.Longitude);
        }

        /// <summary>
        /// True when the geocoder finds the address.
        /// </summary>
        public static async Task<bool> IsAddressValidAsync(string address)
        {
            return await GeocodeAsync(address) != null;
        }

        /// <summary>
        /// The location's address on one line, its non-blank parts joined by ", ": campus, address
        /// lines and post code.
        /// </summary>
        public static string GetAddressLineFromLocationDtoViewModel(ILocationDtoViewModel location)
        {
            if (location is null)
            {
                return null;
            }

            var parts = new[]
            {
                location.CampusName, location.AddressLine1, location.AddressLine2, location.AddressLine3,
                location.AddressLine4, location.AddressLine5, location.PostCode
            };
            return string.Join(", ", parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }

        private static async Task<Location> GeocodeAsync(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return null;
            }

            try
            {
                var locations = await Geocoding.GetLocationsAsync(address);
                return locations?.FirstOrDefault();
            }
            catch (Exception)
            {
                // No geocoder, no network or an unknown address all mean no position.
                return null;
            }
        }
    }
}
