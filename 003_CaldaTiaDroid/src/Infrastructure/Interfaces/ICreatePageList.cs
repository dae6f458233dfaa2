/*
 * Actions for a page-creation list: inflate layouts, add a photo, name and admins, and show a
 * chosen image.
 */
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface ICreatePageList : ILayoutInflater
    {
        void AddPagePhoto();

        void LoadImageIntoView(Android.Net.Uri imageUri, ImageView image);

        void AddPageName();

        void AddPageAdmins();
    }
}
