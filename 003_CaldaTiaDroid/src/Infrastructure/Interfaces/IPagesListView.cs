/*
 * Callbacks for a list of pages: inflate rows, load page images, and open a page from its summary.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.Posts;
using CaldaTia.Core.Common;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IPagesListView : ILayoutInflater
    {
        void GoToPage(PageSummaryDTO likedPage);
        void LoadImageIntoView(string imageUrl, ImageView image);
    }
}
