using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Interfaces;
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Groups
{
    /// <summary>
    /// A group with the signed-in user's membership of it and its first page of posts.
    /// Password is only sent to the group's admins.
    /// </summary>
    public class ApiGroupDTO : IApiGroup
    {
        #region Properties
        public int ID { get; set; }
        public string GroupImageURL { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public GroupMembershipStatus Status { get; set; }
        public bool Admin { get; set; }
        public int Members { get; set; }
        public bool Private { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Only admins may post when set.
        /// </summary>
        public bool GroupIsReadOnly { get; set; }
        public string WebsiteName { get; set; }
        public string Website { get; set; }
        public List<FeedPostDTO> Feed { get; set; }
        #endregion
    }
}
