using System.Collections.Generic;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.InstantMessaging
{
    /// <summary>
    /// Who has and who has not yet read a message.
    /// </summary>
    public class InstantMessageDetailsDTO
    {
        public List<UserReadProfileSummaryDTO> UsersRead { get; set; } = new List<UserReadProfileSummaryDTO>();
        public List<UserProfileSummaryDTO> UsersNotRead { get; set; } = new List<UserProfileSummaryDTO>();
    }
}
