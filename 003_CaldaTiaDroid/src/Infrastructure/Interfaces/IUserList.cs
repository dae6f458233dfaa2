/*
 * User list callbacks: inflate rows, load images, and open profiles. It also fetches the next
 * batch of user summaries asynchronously, given how many are already visible.
 */
using Android.Widget;
using StudentEngage.Models.Dtos.Profile;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IUserList: ILayoutInflater, IUserProfile
    {
        Task<ProgressivelyLoaded<UserProfileSummaryDTO>> LoadMoreUsers(int alreadyVisibleItemsCount);
        void LoadImageIntoView(string imageUrl, ImageView image);
    }
}
