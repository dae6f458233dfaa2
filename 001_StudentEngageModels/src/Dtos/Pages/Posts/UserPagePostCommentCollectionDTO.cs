using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// Up to Take comments of a page post; HasMoreResults is set when older ones remain.
    /// </summary>
    public class UserPagePostCommentCollectionDTO
    {
        public bool HasMoreResults { get; set; }
        public int Take { get; set; }
        public List<UserPagePostCommentDTO> UserPagePostCommentDtos { get; set; } = new List<UserPagePostCommentDTO>();
    }
}
