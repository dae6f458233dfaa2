namespace StudentEngage.Models.Dtos.Profile
{
    using System.Collections.Generic;
    using Base_Classes;
    using Dtos.Feed;
    using Attributes;
    using Property_Classes;

    public class ProfileDTO : PagedResponseDTO
    {
        public int ProfileId { get; set; }

        public string DisplayName { get; set; }

        public string LanguagePref { get; set; }

        public string ImageUrl { get; set; }

        /// <summary>
        /// Free text entered by user for their role
        /// </summary>
        public string UserType { get; set; }

        /// <summary>
        /// True staff or poss staff - as apposed to via CAS students
        /// that CAN'T have UserType's
        /// </summary>
        public bool StaffMember { get; set; }

        public ConnectionStatus ConnectionStatus { get; set; }

        public EngagementInfo Engagement { get; set; }

        public AboutInfo About { get; set; }

        /// <summary>
        /// PagedData marks this list as the page of items that the PagedResponseDTO paging fields
        /// describe.
        /// </summary>
        [PagedData]
        public List<FeedPostDTO> Feed { get; set; }

        public List<HobbyDTO> Hobbies { get; set; }

        /// <summary>
        /// Sent alongside the profile so the client knows whether to offer name editing.
        /// </summary>
        public bool CanEditName { get; set; }

        public bool Private { get; set; }

        public bool IsOnline { get; set; }

        public bool IsCollegeAccount { get; set; }

        public List<string> EdgeRoles { get; set; }
    }
}
