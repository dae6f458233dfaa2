/*
 * Fetches who liked a page in pages of 20, with skip as the offset; for example, skip 40 asks for
 * the third page.
 */
using StudentEngage.Models.Property_Classes;
using System;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Pages.PageLikes
{
    public class PageLikesService : IPageLikesService
    {
        public int NumberOfItemsToFetch => 20;
        public async Task<CaldaTia.Core.Common.ProgressivelyLoaded<StudentEngage.Models.Dtos.Profile.UserProfileSummaryDTO>> GetPageLikes(int pageId, int skip)
            => await AppEnvironment.Current.TorrarelApi.GetViewableWhoLikedPage(pageId, skip, NumberOfItemsToFetch);

    }
}
