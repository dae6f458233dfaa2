/*
 * Likes or unlikes a page post by its DTO, and fetches the viewable likers from a skip offset as
 * ProgressivelyLoaded summaries.
 */
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;

namespace CaldaTia.Core.Pages.PageTimeline;

public
interface IPagePostLikesService
{
    Task LikePost(UserPagePostDTO userPagePostDto);
    Task UnlikePost(UserPagePostDTO userPagePostDto);
    Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewablePagePostLikes(int pagePostId, int skip);
}
