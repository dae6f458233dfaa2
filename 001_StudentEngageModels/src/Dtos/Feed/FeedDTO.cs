using System.Collections.Generic;
using StudentEngage.Models.Attributes;
using StudentEngage.Models.Base_Classes;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Feed
{
    /// <summary>
    /// One page of a news feed. Only Posts is paged; the suggestion lists come with every page.
    /// </summary>
    public class FeedDTO : PagedResponseDTO
    {
        [PagedData]
        public List<FeedPostDTO> Posts { get; set; } = new List<FeedPostDTO>();
        public List<SuggestedProfile> SuggestedPeople { get; set; } = new List<SuggestedProfile>();
        public List<BasicGroup> SuggestedGroups { get; set; } = new List<BasicGroup>();
    }
}
