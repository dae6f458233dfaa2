using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Events
{
    /// <summary>
    /// An event as listed under "What's on".
    /// </summary>
    public class ApiEventPreviewDTO : IApiEventPreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public DateTime StartsAtUtc { get; set; }
        public DateTime EndsAtUtc { get; set; }
    }
}
