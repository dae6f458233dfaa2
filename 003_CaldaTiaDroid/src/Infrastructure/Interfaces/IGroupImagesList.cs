/*
 * A group image list that loads a posted image into a view and opens an image by its URL.
 */
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IGroupImagesList : IGroupFilesListBase
    {
        void LoadImageIntoView(string postedImageUrl, ImageView imagePicture);

        void GoToViewFile(string fileUrl);
    }
}
