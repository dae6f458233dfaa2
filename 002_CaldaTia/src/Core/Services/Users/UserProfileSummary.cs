/*
 * Summarizes a user profile: id, display name, image URL, plus a count and a flag about unviewable
 * items.
 */
namespace CaldaTia.Core.Services.Users
{
    public class UserProfileSummary
    {
        public string ImageUrl { get; set; }

        public string DisplayName { get; set; }

        public int Id { get; set; }

        public int NumUnviewableItems { get; set; }

        public bool OnlyUnviewableItems { get; set; }
    }
}
