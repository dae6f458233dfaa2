/*
 * Input for creating a page: name, read-only flag, image file and the ids of its admin users.
 */
using System.Collections.Generic;

namespace CaldaTia.Core.Pages.Dtos
{
    public class CreatePageDto
    {
        public string PageName { get; set; }
        public bool PageIsReadOnly { get; set; }
        public string ImageFile { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
    }
}
