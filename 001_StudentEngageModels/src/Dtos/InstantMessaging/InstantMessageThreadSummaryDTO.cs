using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// A message thread with a page of its messages, newest first. RequestedBy is the profile id
    /// of the user who started the thread; IsBlocked means replies are disabled.
    /// </summary>
    public class InstantMessageThreadSummaryDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool IsGroupThread { get; set; }
        public bool IsBlocked { get; set; }
        public bool CanMessage { get; set; }
        public int RequestedBy { get; set; }
        public bool ThreadHasEvenOlderMessages { get; set; }
        public List<InstantMessageDTO> Messages { get; set; } = new List<InstantMessageDTO>();
    }
}
