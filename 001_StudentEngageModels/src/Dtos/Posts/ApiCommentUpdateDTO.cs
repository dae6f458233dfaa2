using System.Collections.Generic;
using ZalvoVik.Domain.MobileApp.Posts;

namespace StudentEngage.Models.Dtos.Posts
{
    /// <summary>
    /// A comment to add to the post ParentPostID.
    /// </summary>
    public class ApiCommentUpdateDTO : Interfaces.IApiCommentUpdate
    {
        public string Content { get; set; }
        public int ParentPostID { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }
    }
}
