namespace StudentEngage.Models.Dtos.Pages.Posts
{
    /// <summary>
    /// A page post with its page and its first comments; IsMyPage is set when the viewer runs the
    /// page.
    /// </summary>
    public class UserPagePostDetailsDTO
    {
        public UserPagePostDTO UserPagePostDto { get; set; }
        public PageSummaryDTO PageSummaryDto { get; set; }
        public UserPagePostCommentCollectionDTO UserPagePostCommentCollectionDto { get; set; } = new UserPagePostCommentCollectionDTO();
        public bool IsMyPage { get; set; }
    }
}
