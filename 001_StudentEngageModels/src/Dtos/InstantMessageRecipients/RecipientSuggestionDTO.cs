using System.Collections.Generic;
using StudentEngage.Models.Dtos.Profile;

namespace StudentEngage.Models.Dtos.InstantMessageRecipients
{
    /// <summary>
    /// One page of users the signed-in user may message, matching a search term.
    /// CanSuggestMore is set when a further page exists.
    /// </summary>
    public class RecipientSuggestionDTO
    {
        public List<UserProfileSummaryDTO> Users { get; set; } = new List<UserProfileSummaryDTO>();
        public bool CanSuggestMore { get; set; }
    }
}
