/*
 * Recipient list callbacks: inflate rows, load images, and open profiles. The list signals
 * separately when the list changes and when the chosen recipients change.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IRecipientList: ILayoutInflater, IUserProfile
    {
        void LoadImageIntoView(string imageUrl, ImageView image);

        void ListHasChanged();

        void RecipientsHaveChanged();
    }
}
