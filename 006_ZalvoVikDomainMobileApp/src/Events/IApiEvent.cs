/*
 * Full detail of an event: its UTC time span, address and location, descriptive text, contact
 * details, and the attendee count with whether the current user is attending.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Events
{
    public interface IApiEvent
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        DateTime StartsAtUtc { get; set; }
        /// <summary>
        /// Non-nullable like StartsAtUtc, so every event value carries both ends of its time span.
        /// </summary>
        DateTime EndsAtUtc { get; set; }
        string Address { get; set; }
        string Location { get; set; }
        string EventDetails { get; set; }
        string AdditionalInformation { get; set; }
        string Telephone { get; set; }
        string Website { get; set; }
        int NumberOfAttendees { get; set; }
        bool UserIsAttending { get; set; }
    }
}
