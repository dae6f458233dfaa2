/*
 * Handles likes and unlikes for page posts optimistically. The DTO's count and flag change at
 * once, then the API is called, and the change is undone if the call fails. In both outcomes, a
 * FeedPostLikeStatusMessageBusEvent with the final values goes out on ReactiveUI's MessageBus so
 * other views can stay in sync. Likers are fetched in pages of 20.
 */
using System.Threading.Tasks;
using ReactiveUI;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.Pages.PageTimeline;

namespace CaldaTia.Shared.Pages.PageTimeline
{
    public class PagePostLikesService : IPagePostLikesService
    {
        public const int PagePostLikesFetchCount = 20;

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public async Task LikePost(UserPagePostDTO userPagePostDto)
        {
            // Optimistic change: a count of 4 becomes 5 before the request. On failure it returns
            // to 4 with IsLikedByViewer false, and that reverted state is what gets broadcast.
            userPagePostDto.LikeCount++;
            userPagePostDto.IsLikedByViewer = true;
            var likeSuccess = await TorrarelApi.LikePagePost(userPagePostDto.PostId);
            if (!likeSuccess)
            {
                userPagePostDto.LikeCount--;
                userPagePostDto.IsLikedByViewer = false;
            }

            NotifyLikesChanged(userPagePostDto.PostId, userPagePostDto.IsLikedByViewer, userPagePostDto.LikeCount);
        }

        public async Task UnlikePost(UserPagePostDTO userPagePostDto)
        {
            // Mirror of LikePost. The revert on failure sets IsLikedByViewer back to true and
            // restores the count.
            userPagePostDto.LikeCount--;
            userPagePostDto.IsLikedByViewer = false;
            var unlikeSuccess = await TorrarelApi.UnlikePagePost(userPagePostDto.PostId);
            if (!unlikeSuccess)
            {
                userPagePostDto.LikeCount++;
                userPagePostDto.IsLikedByViewer = true;
            }

            NotifyLikesChanged(userPagePostDto.PostId, userPagePostDto.IsLikedByViewer, userPagePostDto.LikeCount);
        }

        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewablePagePostLikes(int pagePostId, int skip)
        {
            return await TorrarelApi.GetViewablePagePostLikes(pagePostId, skip, PagePostLikesFetchCount);
        }

        private void NotifyLikesChanged(int postID, bool likedByUser, int likeCount)
        {
            MessageBus.Current.SendMessage
                (
                new FeedPostLikeStatusMessageBusEvent()
                {
                    Id = postID,
                    PostType = PostType.Page,
                    IsLiked = likedByUser,
                    Count = likeCount
                    }
                );
        }

        
    }
}
