/*
 * Holds one comment on a news feed post as sent to the client: its author, content, like count and
 * the viewer's like and block flags.
 */
using System;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Feed
{
    /// <summary>
    /// A comment on a news feed post.
    /// </summary>
    public class PostCommentDTO
    {
        public int PostId { get; set; }
        public int PostCommentId { get; set; }
        public BasicProfile Poster { get; set; }
        /// <summary>
        /// Content.Body arrives URL-encoded, so display URLDecodedBody.
        /// </summary>
        public PostContentDTO Content { get; set; }
        public int Likes { get; set; }
        public DateTime Timestamp { get; set; }
        public bool LikedByUser { get; set; }
        public bool Removed { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
    }
}
