/*
 * Full event record with times, place, contact, attendance count and whether the user attends or
 * can join. Latitude and Longitude are nullable, while the start and end times are required.
 */
using System;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiEvent
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        DateTime EndsAtUtc { get; set; }
        string Address { get; set; }
        string Location { get; set; }
        double? Latitude { get; set; }
        double? Longitude { get; set; }
        string EventDetails { get; set; }
        string AdditionalInformation { get; set; }
        string Telephone { get; set; }
        string WebsiteName { get; set; }
        string Website { get; set; }
        int NumberOfAttendees { get; set; }
        bool UserIsAttending { get; set; }
        bool CanJoin { get; set; }
    }
}
