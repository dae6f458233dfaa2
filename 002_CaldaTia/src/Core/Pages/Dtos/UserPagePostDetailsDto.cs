/*
 * Bundles what is shown for one post: the post itself, a summary of its page, its comment
 * collection and whether the viewer owns the page.
 */
using CaldaTia.ModelContracts;
using CaldaTia.Core.Pages.PageTimeline;

namespace CaldaTia.Core.Pages.Dtos
{
    public class UserPagePostDetailsDto
    {
        public UserPagePostDto UserPagePostDto { get; set; }
        public UserPageSummary PageSummaryDto { get; set; }
        public UserPagePostCommentCollectionDto UserPagePostCommentCollectionDto { get; set; }

        public bool IsMyPage { get; set; }
    }
}
