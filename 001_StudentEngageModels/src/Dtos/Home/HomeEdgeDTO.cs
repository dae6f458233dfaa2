using System.Collections.Generic;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Home
{
    /// <summary>
    /// The part of the home screen that comes from the Edge services (feature availability,
    /// applications, the institution link and quick links), merged into <see cref="HomeDTO"/>.
    /// A feature that is not available leaves its data null.
    /// </summary>
    public class HomeEdgeDTO
    {
        public AvailabilityDTO FeatureAvailability { get; set; }
        public List<BasicApplication> Applications { get; set; }
        public FeatureLink MyInstitution { get; set; }
        public List<FeatureLink> QuickLinks { get; set; }
    }
}
