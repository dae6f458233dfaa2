/*
 * Returns a page's likes as ProgressivelyLoaded user summaries from a skip offset;
 * NumberOfItemsToFetch is read-only.
 */
using StudentEngage.Models.Dtos.Profile;
using System.Threading.Tasks;
using CaldaTia.Core.Common;

namespace CaldaTia.Core.Pages.PageLikes;

public
interface IPageLikesService
{
    public int NumberOfItemsToFetch { get; }
    Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetPageLikes(int pageId, int skip);
}
