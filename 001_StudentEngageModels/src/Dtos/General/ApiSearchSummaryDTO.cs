using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// One quick search hit. ResultType says what was found (a profile, group, event, page ...);
    /// the Profile*, Group* and Event* fields only mean something for that kind of hit.
    /// </summary>
    public class ApiSearchSummaryDTO : IApiSearchSummary
    {
        public int ItemID { get; set; }
        public string ImageURL { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public int ProfileCount { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }
        public ConnectionStatus ProfileConnectionStatus { get; set; }
        public string ProfileTitle { get; set; }
        public bool GroupIsPrivate { get; set; }
        public bool EventUserIsAttending { get; set; }
        public GroupMembershipStatus GroupMembershipStatus { get; set; }
        public SearchableType ResultType { get; set; }
    }
}
