/*
 * Callbacks an instant message thread list uses to load images by shape or by Picasso
 * transformation, to open images or files, and to open a message by its integer id.
 */
using Android.Widget;
using Square.Picasso;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IInstantMessageThreadList
    {
        void LoadImage(ImageView imageView, string imageUrl, ImageShape imageShape);
        void LoadImage(ImageView imageView, string imageUrl, Square.Picasso.ITransformation transformation);
        void GoToViewImage(string imageUrl);
        void GoToViewFile(string fileUrl, string fileName);
        void GotoMessageDetails(int messageId);
    }
}
