namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// A page's editable settings: name, picture and whether only admins may post.
    /// </summary>
    public class PageSettingsDTO
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public bool PageIsReadOnly { get; set; }
    }
}
