using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// Up to Take posts of a page, older than StartingFromPostId; HasMoreResults is set when
    /// older ones remain.
    /// </summary>
    public class UserPagePostCollectionDTO
    {
        public bool HasMoreResults { get; set; }
        public int Take { get; set; }
        public int StartingFromPostId { get; set; }
        public List<UserPagePostDTO> Posts { get; set; } = new List<UserPagePostDTO>();
    }
}
