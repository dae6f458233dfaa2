/*
 * Input for editing an existing page: the create fields plus the page id and a flag saying whether
 * the image file was replaced.
 */
using System.Collections.Generic;

namespace CaldaTia.Core.Pages.EditPage
{
    public class EditPageDto
    {
        public int PageId { get; set; }
        public string PageName { get; set; }
        public bool PageIsReadOnly { get; set; }
        public string ImageFile { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
        public bool ImageHasChanged { get; set; }
    }
}
