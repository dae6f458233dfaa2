/*
 * Read-only room view model serving as an ILocationDtoViewModel. It copies a room DTO's ID, name,
 * campus, description, five address lines, post code and optional coordinates.
 */
using ReactiveUI;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CaldaTia.Core.ViewModels.Dto;

namespace StudentEngage.Models.Timetable
{
    public class RoomDtoViewModel : ReactiveObject, ILocationDtoViewModel
    {
        public string SmsRoomId { get; }

        public string Name { get; }
        /// <summary>
        /// Room mirrors Name, so both always show the same text.
        /// </summary>
        public string Room => Name;

        public string SmsStudyLocationId { get; }

        public string CampusName { get; }

        public string Description { get; }

        public string AddressLine1 { get; }

        public string AddressLine2 { get; }

        public string AddressLine3 { get; }

        public string AddressLine4 { get; }

        public string AddressLine5 { get; }

        public string PostCode { get; }

        /// <summary>
        /// Latitude and Longitude are nullable and copied as they are, so a room without
        /// coordinates keeps null.
        /// </summary>
        public double? Latitude { get; }

        public double? Longitude { get; }

        /// <summary>
        /// l must not be null; each value is copied once and never refreshed.
        /// </summary>
        public RoomDtoViewModel(RoomDTO l)
        {
            SmsRoomId = l.SmsRoomId;
            Name = l.Name;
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
        }
    }
}
