namespace StudentEngage.Models.Dtos.Feed
{
    /// <summary>
    /// Who a post is shown as posted by: a profile, or a page posting as itself. Id is the profile
    /// id or the page id, as Type says.
    /// </summary>
    public class DisplayPosterDTO
    {
        public int Id { get; set; }
        public PosterType Type { get; set; }
        public string DisplayName { get; set; }
        public string ImageUrl { get; set; }
    }
}
