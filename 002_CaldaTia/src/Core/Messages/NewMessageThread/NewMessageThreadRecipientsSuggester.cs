/*
 * Pages through recipient suggestions from the API in batches of 20. Suggest starts a new search
 * at offset 0 and replaces the list, while SuggestMore uses the current count as the offset and
 * appends.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.Messages.NewMessageThread;

public class NewMessageThreadRecipientsSuggester
{
    public const int NumberOfSuggestionsToFetch = 20;
    private TorrarelApi TorrarelApi => Environment.AppEnvironment.Current.TorrarelApi;
    public int Count => SuggestedRecipients.Count;
    public bool CanSuggestMore { get; set; }
    public List<UserProfileSummaryDTO> SuggestedRecipients { get; set; }
    public string SearchTerm { get; set; }

    public NewMessageThreadRecipientsSuggester()
    {
        SuggestedRecipients = new List<UserProfileSummaryDTO>();
    }

    public async Task SuggestMore()
    {
        // The offset is the number of suggestions already held, so after 20 the next call asks for
        // items from 20 onward.
        var suggestions = await TorrarelApi.SuggestRecipients(SearchTerm, Count, NumberOfSuggestionsToFetch);
        if (suggestions != null)
        {
            SuggestedRecipients.AddRange(suggestions.Users);
            CanSuggestMore = suggestions.CanSuggestMore;    
        }
    }

    public async Task Suggest(string term)
    {
        SearchTerm = term;
        var suggestions = await TorrarelApi.SuggestRecipients(SearchTerm, 0, NumberOfSuggestionsToFetch);
        // The term check drops a reply if another Suggest call changed SearchTerm while this one
        // was awaiting.
        if (suggestions != null && term == SearchTerm)
        {
            SuggestedRecipients = suggestions.Users;
            CanSuggestMore = suggestions.CanSuggestMore;    
        }
    }
    public UserProfileSummaryDTO this[int index] => SuggestedRecipients[index];
}
