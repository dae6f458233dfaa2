/*
 * Describes one search result as a flat record: shared ID, image, name and content, plus profile,
 * group and event fields side by side, with ResultType naming which SearchableType the row is.
 */
namespace StudentEngage.Models.Interfaces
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
        ConnectionStatus ProfileConnectionStatus { get; set; }
        string ProfileTitle { get; set; }
        bool GroupIsPrivate { get; set; }
        bool EventUserIsAttending { get; set; }
        GroupMembershipStatus GroupMembershipStatus { get; set; }
        SearchableType ResultType { get; set; }
    }
}
