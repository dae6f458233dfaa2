using StudentEngage.Models.Dtos.Pages.Posts;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IPagePostCommentOptions
    {
        /// <summary>
        /// Opens archive options for a single comment, which is passed as the full DTO.
        /// </summary>
        void ArchivePostCommentOptions(UserPagePostCommentDTO comment);
    }
}
