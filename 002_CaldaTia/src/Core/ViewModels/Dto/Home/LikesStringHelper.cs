using CaldaTia.Core.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Dto.Home
{
    public static class LikesStringHelper
    {
        /// <summary>
        /// The short likes caption of a post: nothing for no likes, "1 Like", then the count in
        /// thousands form with "Likes", for example "12 Likes" or "3k Likes".
        /// </summary>
        public static string GetShort(int likes)
        {
            if (likes <= 0)
            {
                return string.Empty;
            }

            if (likes == 1)
            {
                return likes + AppResources.LikeWithSpace;
            }

            return ((int?)likes).ConvertToKFormat() + " " + AppResources.Likes;
        }
    }
}
