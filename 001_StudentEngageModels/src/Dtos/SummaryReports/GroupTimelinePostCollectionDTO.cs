/*
 * A batch of group timeline posts for reporting: the Take size, whether more results remain, and
 * the posts.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.SummaryReports
{
    public class GroupTimelinePostCollectionDTO
    {
        #region Property Methods
        public int Take { get; set; }

        public bool HasMoreResults { get; set; }

        public IEnumerable<PostReportDTO> Posts { get; set; }
        #endregion
    }
}
