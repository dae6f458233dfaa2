// Stand-in for Microsoft.Maui.Devices.Sensors.Geocoding and Location (Microsoft.Maui.Essentials).
// On Android, GetLocationsAsync asks the platform geocoder (a network service) for the positions of an
// address. The stand-in phone has no geocoding service: an address written as coordinates
// ("51.5, -0.12") gives that position, and any other address gives no positions (unknown address).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Maui.Devices.Sensors
{
    /// <summary>A position in degrees.</summary>
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class Geocoding
    {
        public static Task<IEnumerable<Location>> GetLocationsAsync(string address)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            var parts = address.Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude)
                && latitude >= -90 && latitude <= 90 && longitude >= -180 && longitude <= 180)
            {
                return Task.FromResult<IEnumerable<Location>>(new[] { new Location(latitude, longitude) });
            }

            return Task.FromResult(Enumerable.Empty<Location>());
        }
    }
}
