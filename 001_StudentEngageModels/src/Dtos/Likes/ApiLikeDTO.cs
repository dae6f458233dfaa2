namespace StudentEngage.Models.Dtos.Likes
{
    /// <summary>
    /// A user who liked an item. NumUnviewableItems counts the likes of this user the viewer may
    /// not see; OnlyUnviewableItems is set when there is nothing else to show of them.
    /// </summary>
    public class ApiLikeDTO
    {
        public int UserId { get; set; }
        public string DisplayName { get; set; }
        public string ProfileImageUrl { get; set; }
        public int NumUnviewableItems { get; set; }
        public bool OnlyUnviewableItems { get; set; }
    }
}
