/*
 * Callbacks for a page post's detail list: inflate views, load images, and show likes. It also
 * shows archive and report options for the post and its comments, opens profiles, and loads more
 * comments asynchronously.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Pages.Posts;
using System.Threading.Tasks;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IPagePostDetailsListView : ILayoutInflater, IPagePostCommentOptions, IUserProfile
    {
        void LoadImageIntoView(string imageUrl, ImageView image);
        void PagePostLikes(int pagePostId);
        void ArchivePostOptions(UserPagePostDTO post);
        Task LoadMoreComments();
        void ReportOptions(UserPagePostDTO postId);
        void CommentReportOptions(int pageCommentId);
    }
}
