using System.Collections.Generic;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Home
{
    /// <summary>
    /// What the home screen shows: the user's profile and engagement counts, the support hub and
    /// institution links, applications, quick links, suggested groups, and which features are
    /// available.
    /// </summary>
    public class HomeDTO
    {
        public BasicProfile ProfileInfo { get; set; }
        public EngagementInfo Engagement { get; set; }
        public FeatureLink SupportHub { get; set; }
        public FeatureLink MyInstitution { get; set; }
        public List<BasicApplication> Applications { get; set; }
        public List<BasicGroup> SuggestedGroups { get; set; }
        public List<FeatureLink> QuickLinks { get; set; }
        public AvailabilityDTO FeatureAvailability { get; set; }
        public MobileApi.PermissionsDto Permissions { get; set; }
    }
}
