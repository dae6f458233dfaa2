/*
 * Combines layout inflation and user profile access with loading an image URL into an ImageView
 * and a users-changed callback.
 */
using Android.Widget;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IUserSelectionView : ILayoutInflater, IUserProfile
    {
        void LoadImageIntoView(string imageUrl, ImageView imageView);
        void UsersHaveChanged();
    }
}
