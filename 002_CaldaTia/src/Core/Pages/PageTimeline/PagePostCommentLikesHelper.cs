using StudentEngage.Models.Dtos.Pages.Posts;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Pages.PageTimeline
{
    public static class PagePostCommentLikesHelper
    {
        /// <summary>
        /// Optimistic: the count changes at once and is rolled back if the server refuses. Callers
        /// must check IsLikedByViewer first, since the count changes unconditionally.
        /// </summary>
        public static async Task LikeComment(UserPagePostCommentDTO userPagePostCommentDto)
        {
            //Change UI immediately to show as liked
            userPagePostCommentDto.LikeCount++;
            userPagePostCommentDto.IsLikedByViewer = true;

            var likeSuccessful = await AppEnvironment.Current.TorrarelApi.LikePostComment(userPagePostCommentDto.CommentId);
            if (!likeSuccessful)
            {
                //Like not successful so undo UI change
                userPagePostCommentDto.LikeCount--;
                userPagePostCommentDto.IsLikedByViewer = false;
            }
        }

        /// <summary>
        /// Mirror of LikeComment, with the same optimistic update and rollback.
        /// </summary>
        public static async Task UnLikeComment(UserPagePostCommentDTO userPagePostCommentDto)
        {
            //Change UI immediately to show as unliked
            userPagePostCommentDto.LikeCount--;
            userPagePostCommentDto.IsLikedByViewer = false;

            var likeSuccessful = await AppEnvironment.Current.TorrarelApi.UnlikePostComment(userPagePostCommentDto.CommentId);
            if (!likeSuccessful)
            {
                //unlike not successful so undo UI change
                userPagePostCommentDto.LikeCount++;
                userPagePostCommentDto.IsLikedByViewer = true;
            }
        }
    }
}
