/*
 * Callbacks for a list of page posts. Unlike the detail view, each post action here takes an
 * integer post id rather than a post object.
 */
using StudentEngage.Models.Dtos.Pages.Posts;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IPagePostsListView : ILayoutInflater
    {
        void ViewMoreDetails(int postId);
        void LoadImageIntoView(string imageUrl, ImageView image);
        void PagePostLikes(int pagePostId);
        void ArchivePostOptions(int postId);

        void ReportOptions(int postId);
    }
}
