/*
 * User profile list callbacks: inflate rows, load images into views, and the IUserProfile members.
 */
using Android.Views;
using Android.Widget;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IUserProfileList : ILayoutInflater, IUserProfile
    {
        void LoadImageIntoView(string imageUrl, ImageView image);
    }
}
