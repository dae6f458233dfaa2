/*
 * One quick-search result whose kind is given by ResultType; it carries shared fields (ID, image,
 * name, content, block state) plus fields named for profiles, groups and events, all in one flat
 * shape.
 */
using ZalvoVik.Domain.Contracts;
using ZalvoVik.Domain.Contracts.Lucene;

namespace ZalvoVik.Domain.MobileApp.QuickSearch
{
    public interface IApiSearchSummary
    {
        int ItemID { get; set; }
        string ImageURL { get; set; }
        string Name { get; set; }
        string Content { get; set; }
        int ProfileCount { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
        Enumerations.ConnectionStatus ProfileConnectionStatus { get; set; }
        string ProfileTitle { get; set; }
        bool GroupIsPrivate { get; set; }
        bool EventUserIsAttending { get; set; }
        Enumerations.GroupMembershipStatus GroupMembershipStatus { get; set; }
        /// <summary>
        /// A LuceneSearchableType, whose named kinds are single bits, for example Group = 2 and
        /// Event = 8.
        /// </summary>
        LuceneSearchableType ResultType { get; set; }
    }
}
