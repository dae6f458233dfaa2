/*
 * Pairs a batch of page summaries with a flag for further results.
 */
namespace CaldaTia.Core.Pages
{
    using System.Collections.Generic;

    public class UserPageSummaryCollection
    {
        public IEnumerable<UserPageSummary> UserPages { get; set; }

        public bool HasMoreResults { get; set; }
    }
}
