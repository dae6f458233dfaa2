using System;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.Feed
{
    /// <summary>
    /// One post of a news feed, profile, group or page timeline. FeedId is the id of the
    /// timeline the post is on (a profile, group or page id, as PostType says); TimelineOwner is
    /// null when the feed being read is that timeline itself.
    /// </summary>
    public class FeedPostDTO
    {
        public int FeedPostId { get; set; }
        public int FeedId { get; set; }
        public PostType PostType { get; set; }
        public BasicProfile Poster { get; set; }
        public DisplayPosterDTO DisplayPoster { get; set; }
        public PostContentDTO Content { get; set; }

        public int Likes { get; set; }
        public int Comments { get; set; }

        public DateTime Timestamp { get; set; }
        public bool LikedByUser { get; set; }
        public bool Removed { get; set; }
        public BasicProfile TimelineOwner { get; set; }
        /// <summary>
        /// The timeline owner's name as the "posted on ...'s timeline" line shows it; empty rather
        /// than null when there is none.
        /// </summary>
        public string TimelineOwnerText { get; set; } = string.Empty;
        public bool CurrentUserIsBlocked { get; set; }
        public bool PreventCommenting { get; set; }
    }
}
