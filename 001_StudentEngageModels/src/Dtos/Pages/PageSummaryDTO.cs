namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// A page as lists show it. IsReadOnly means only its admins may post; PreventCommenting
    /// means nobody may comment on its posts.
    /// </summary>
    public class PageSummaryDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public bool IsReadOnly { get; set; }
        public bool PreventCommenting { get; set; }
    }
}
