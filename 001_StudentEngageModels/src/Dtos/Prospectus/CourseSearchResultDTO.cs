/*
 * One page of course search results, holding the links, the items and the counters requested,
 * count, skip and total. Member names are written in lowercase and used as they stand.
 */
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Prospectus
{
    public class CourseSearchResultDTO
    {
        #region Property Methods
        public CourseLink[] _links { get; set; }
        public CourseCollection[] collection { get; set; }
        public int requested { get; set; }
        public int count { get; set; }
        public int skip { get; set; }
        public int total { get; set; }
        #endregion
    }
}
