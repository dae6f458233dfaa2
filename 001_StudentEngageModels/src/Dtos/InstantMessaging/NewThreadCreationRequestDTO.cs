using StudentEngage.Models.Interfaces;
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// A message thread to start with the users UserIds; the creator joins it unless
    /// ExcludeCreator is set.
    /// </summary>
    public class NewThreadCreationRequestDTO : IThreadCreationRequest
    {
        public string Title { get; set; }
        public IEnumerable<int> UserIds { get; set; }
        public bool ExcludeCreator { get; set; }
    }
}
