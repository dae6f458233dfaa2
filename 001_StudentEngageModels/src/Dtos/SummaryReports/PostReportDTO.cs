/*
 * One timeline post for reporting: its ID, author username, post time and reactions.
 */
using System;
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.SummaryReports
{
    public class PostReportDTO
    {
        #region Property Methods
        public int PostId { get; set; }

        public string PostAuthorUsername { get; set; }

        public DateTime PostedOn { get; set; }

        public IEnumerable<PostReactionDTO> Reaction { get; set; }
        #endregion
    }
}
