/*
 * Flat search-result type: one ItemID and ResultType plus profile, group and event fields side by
 * side. Every instance carries all of them, and those left unset keep their defaults, such as
 * false or null.
 */
using static ZalvoVik.Domain.Contracts.Enumerations;
using ZalvoVik.Domain.Contracts.Lucene;

namespace ZalvoVik.Domain.MobileApp.QuickSearch
{
    public class ApiSearchSummary : IApiSearchSummary
    {
        public int ItemID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public int ProfileCount { get; set; }
        public bool CollegeAccount { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }
        public ConnectionStatus ProfileConnectionStatus { get; set; }
        public string ProfileTitle { get; set; }
        public bool GroupIsPrivate { get; set; }
        public bool EventUserIsAttending { get; set; }
        public GroupMembershipStatus GroupMembershipStatus { get; set; }
        public LuceneSearchableType ResultType { get; set; }
    }
}
