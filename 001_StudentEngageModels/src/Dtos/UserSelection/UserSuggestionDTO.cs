using System.Collections.Generic;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.UserSelection
{
    /// <summary>
    /// One page of users matching a search term, for picking members or admins.
    /// CanSuggestMore is set when a further page exists.
    /// </summary>
    public class UserSuggestionDTO
    {
        public List<UserProfileSummaryDTO> Users { get; set; } = new List<UserProfileSummaryDTO>();
        public bool CanSuggestMore { get; set; }
    }
}
