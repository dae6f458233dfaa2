using System;

namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// An event shown under "What's on" on the explore screen.
    /// </summary>
    public class BasicEvent
    {
        public int EventId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime DateOfEvent { get; set; }
    }
}
