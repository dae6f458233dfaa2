/*
 * Current settings of a page for editing: id, name, image URL and read-only flag.
 */
namespace CaldaTia.Core.Pages.EditPage
{
    public class PageSettings
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public string ImageUrl { get; set; }
        public bool PageIsReadOnly { get; set; }
    }
}
