using System.Collections.Generic;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Home
{
    /// <summary>
    /// What the explore screen suggests: groups, pages, people, events on, things to do and
    /// benefits.
    /// </summary>
    public class ExploreDTO
    {
        public List<BasicGroup> SuggestedGroups { get; set; }
        public List<BasicPage> SuggestedPages { get; set; }
        public List<BasicEvent> WhatsOn { get; set; }
        public List<BasicThingToDo> ThingsToDo { get; set; }
        public List<SuggestedProfile> SuggestedPeople { get; set; }
        public List<BasicBenefit> Benefits { get; set; }
    }
}
