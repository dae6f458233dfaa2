using ReactiveUI;
using StudentEngage.Models;

namespace CaldaTia.Core.ViewModels.Dto
{
    /// <summary>
    /// Read-only snapshot of a LocationDTO, the form the map and address views read. Room is the
    /// room inside the location when the caller knows one (an exam seat's room), otherwise null.
    /// </summary>
    public class LocationDtoViewModel : ReactiveObject, ILocationDtoViewModel
    {
        public string SmsStudyLocationId { get; }
        public string CampusName { get; }
        public string Description { get; }
        public string AddressLine1 { get; }
        public string AddressLine2 { get; }
        public string AddressLine3 { get; }
        public string AddressLine4 { get; }
        public string AddressLine5 { get; }
        public string Room { get; }
        public string PostCode { get; }
        public double? Latitude { get; }
        public double? Longitude { get; }

        public LocationDtoViewModel(LocationDTO l, string room = null)
        {
            SmsStudyLocationId = l.SmsStudyLocationId;
            CampusName = l.CampusName;
            Description = l.Description;
            AddressLine1 = l.AddressLine1;
            AddressLine2 = l.AddressLine2;
            AddressLine3 = l.AddressLine3;
            AddressLine4 = l.AddressLine4;
            AddressLine5 = l.AddressLine5;
            PostCode = l.PostCode;
            Latitude = l.Latitude;
            Longitude = l.Longitude;
            Room = room;
        }

        /// <summary>
        /// Null for a null DTO, so a missing location stays missing.
        /// </summary>
        public static LocationDtoViewModel Create(LocationDTO l, string room = null)
        {
            return l is null ? null : new LocationDtoViewModel(l, room);
        }
    }
}
