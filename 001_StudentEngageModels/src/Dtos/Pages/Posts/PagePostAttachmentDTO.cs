namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A file attached to a page post: its name and where to download it.
    /// </summary>
    public class PagePostAttachmentDTO
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
