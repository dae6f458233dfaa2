/*
 * Post on a page for the admin screens, carrying its attachments and first batch of comments.
 */
using StudentEngage.Models.Dtos.Pages.Posts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPagePostDTO
    {
        public int PostId { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// Flag kept beside Body; nothing here derives it from Body.
        /// </summary>
        public bool MoreBodyText { get; set; }
        public string AuthorDisplayName { get; set; }
        public int AuthorId { get; set; }
        public DateTime CreatedOnUtc { get; set; }
        /// <summary>
        /// Creation time is carried both in UTC and in the institution's time.
        /// </summary>
        public DateTime CreatedOnInstitutionTime { get; set; }
        public bool Archived { get; set; }
        public string ArchiveMessage { get; set; }
        public bool HasHistory { get; set; }
        public IEnumerable<PagePostAttachmentDTO> Attachments { get; set; } = Enumerable.Empty<PagePostAttachmentDTO>();
        /// <summary>
        /// Starts as a new collection whose Comments is empty, so readers can walk post, collection
        /// and comments without null checks.
        /// </summary>
        public AdminPageCommentCollectionDTO CommentCollection { get; set; } = new AdminPageCommentCollectionDTO();
    }
}
