/*
 * One batch of admin page comments plus whether more remain.
 */
using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPageCommentCollectionDTO
    {
        public bool HasMoreResults { get; set; }
        /// <summary>
        /// Defaults to an empty sequence, so a new instance never has null Comments.
        /// </summary>
        public IEnumerable<AdminPageCommentDTO> Comments { get; set; } = Enumerable.Empty<AdminPageCommentDTO>();
    }
}
