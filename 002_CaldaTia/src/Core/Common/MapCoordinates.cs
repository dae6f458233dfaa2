/*
 * Holds one latitude and longitude pair as double values.
 */
namespace CaldaTia.Core.Common
{
    public class MapCoordinates
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
