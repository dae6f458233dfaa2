/*
 * Plain settable data record for a like entry; ApiLikeDtoViewModel copies every one of its
 * properties into read-only form.
 */
namespace CaldaTia
{
    public class ApiLike
    {
        public string ProfileImageUrl { get; set; }

        public string DisplayName { get; set; }

        public int UserId { get; set; }

        public int NumUnviewableItems { get; set; }

        public bool OnlyUnviewableItems { get; set; }
    }
}
