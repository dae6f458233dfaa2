/*
 * Five settable event fields; ApiEvent wraps one instance of this type and forwards its own
 * properties to it.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Events
{
    public class ApiEventPreview : IApiEventPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime EndsAtUtc { get; set; }
    }
}
