/*
 * Pages user suggestions from TorrarelApi for a search term, twenty at a time. Suggest starts a
 * term at offset zero and replaces the list. SuggestMore passes the current count as the offset
 * and appends, so it continues whatever term Suggest last set. Both drop a reply whose term no
 * longer matches SearchTerm, so an earlier slow search cannot overwrite a newer one.
 */
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.UserSelection;

public class UserSelectionSuggester
{
    public const int NumberOfSuggestionsToFetch = 20;
    private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

    public int Count => SuggestedUsers.Count;
    public bool CanSuggestMore { get; set; }
    public List<UserProfileSummaryDTO> SuggestedUsers { get; set; }
    public string SearchTerm { get; set; }

    public UserSelectionSuggester()
    {
        SuggestedUsers = new List<UserProfileSummaryDTO>();
    }

    public async Task SuggestMore()
    {
        var term = SearchTerm;
        // The offset is the number already held: with 20 suggestions loaded, this asks for up to
        // 20 more starting at 20.
        var suggestions = await TorrarelApi.SuggestAllUsers(term, Count, NumberOfSuggestionsToFetch);
        // A null reply, or one for a term searched over since, leaves the suggestions and
        // CanSuggestMore unchanged.
        if (suggestions != null && term == SearchTerm)
        {
            SuggestedUsers.AddRange(suggestions.Users);
            CanSuggestMore = suggestions.CanSuggestMore;
        }
    }

    public async Task Suggest(string term)
    {
        // SearchTerm is set before awaiting, so a reply for any older term fails the match check.
        SearchTerm = term;
        var suggestions = await TorrarelApi.SuggestAllUsers(SearchTerm, 0, NumberOfSuggestionsToFetch);
        if (suggestions != null && term == SearchTerm)
        {
            // The list is replaced rather than appended to, which restarts paging for the new
            // term.
            SuggestedUsers = suggestions.Users.ToList();
            CanSuggestMore = suggestions.CanSuggestMore;
        }
    }

    public UserProfileSummaryDTO this[int index] => SuggestedUsers[index];
}
