/*
 * Comment on a page as the admin screens show it, with author, archive state and attachments.
 */
using StudentEngage.Models.Dtos.Pages.Posts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPageCommentDTO
    {
        public int CommentId { get; set; }
        public int AuthorId { get; set; }
        public string AuthorDisplayName { get; set; }
        public string AuthorImage { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Creation time is carried twice, once in the institution's time and once in UTC.
        /// </summary>
        public DateTime CreatedOnInstitutionTime { get; set; }
        public DateTime CreatedOnUtc { get; set; }
        /// <summary>
        /// Archived and ArchiveMessage travel together; the message is only text set alongside the
        /// flag.
        /// </summary>
        public bool Archived { get; set; }
        public string ArchiveMessage { get; set; }
        public bool HasHistory { get; set; }
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        public IEnumerable<PagePostCommentAttachmentDTO> Attachments { get; set; } = Enumerable.Empty<PagePostCommentAttachmentDTO>();
    }
}
