using System;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// A recipient who has read a message, and when.
    /// </summary>
    public class UserReadProfileSummaryDTO : UserProfileSummaryDTO
    {
        public DateTime ReadOn { get; set; }
    }
}
