/*
 * Event data whose ID, image URL, name and start and end times live in a nested ApiEventPreview
 * and are reached through forwarding properties. Newtonsoft.Json skips Preview because of
 * JsonIgnore, so serialized JSON carries those five values flat beside the event's own fields.
 * Deserializing writes them back into the preview that the constructor creates.
 */
using Newtonsoft.Json;
using System;

namespace ZalvoVik.Domain.MobileApp.Events
{
    public class ApiEvent : IApiEvent
    {
        public ApiEvent()
        {
            // Must exist before any forwarding property is used; if Preview is later set to null,
            // each of them throws.
            Preview = new ApiEventPreview();
        }

        [JsonIgnore]
        public ApiEventPreview Preview { get; set; }
        public string Address { get; set; }
        public string Location { get; set; }
        public string EventDetails { get; set; }
        public string AdditionalInformation { get; set; }
        public string Telephone { get; set; }
        public string Website { get; set; }
        public int NumberOfAttendees { get; set; }
        public bool UserIsAttending { get; set; }

        public int ID
        {
            get => Preview.ID;
            set => Preview.ID = value;
        }

        public string ImageURL
        {
            get => Preview.ImageURL;
            set => Preview.ImageURL = value;
        }

        public string Name
        {
            get => Preview.Name;
            set => Preview.Name = value;
        }

        public DateTime StartsAtUtc
        {
            get => Preview.StartsAtUtc;
            set => Preview.StartsAtUtc = value;
        }

        public DateTime EndsAtUtc
        {
            get => Preview.EndsAtUtc;
            set => Preview.EndsAtUtc = value;
        }
    }
}
