using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// New settings for the page PageId. ImageFile is only read when ImageHasChanged is set.
    /// </summary>
    public class EditPageDTO
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public bool PageIsReadOnly { get; set; }
        public string ImageFile { get; set; }
        public bool ImageHasChanged { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
    }
}
