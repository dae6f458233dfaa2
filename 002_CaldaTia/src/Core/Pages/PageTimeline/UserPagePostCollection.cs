using System.Collections.Generic;
using CaldaTia.Core.Pages.Dtos;

namespace CaldaTia.Core.Pages.PageTimeline
{
    /// <summary>
    /// Set of Posts that exist for a page along with additional information for passing paging
    /// information
    /// </summary>
    public class UserPagePostCollection
    {
        public bool HasMoreResults { get; set; }

        /// <summary>
        /// Number of posts requested
        /// </summary>
        public int Take { get; set; }

        /// <summary>
        /// Post id the batch starts from, used to request the following batch.
        /// </summary>
        public int StartingFromPostId { get; set; }

        /// <summary>
        /// Posts in this batch; HasMoreResults says whether another request would return more.
        /// </summary>
        public List<UserPagePostDto> Posts { get; set; }
    }
}
