using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages
{
    /// <summary>
    /// A page to create. ImageFile is the picture's Base64 content; AdminUserIds are the users who
    /// run it besides its creator.
    /// </summary>
    public class CreatePageDTO
    {
        public string PageName { get; set; }
        public bool PageIsReadOnly { get; set; }
        public string ImageFile { get; set; }
        public IEnumerable<int> AdminUserIds { get; set; }
    }
}
