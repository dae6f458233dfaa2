/*
 * Message-bus payloads for feed post changes. A base class carries the post id, post type and
 * optional profile id, and subclasses report a new like state and count, a new comment count, or a
 * removal.
 */
using StudentEngage.Models;

namespace CaldaTia.Core.MessageBusEvents
{
    public class FeedPostMessageBusEventBase
    {
        public int Id { get; set; }
        public PostType PostType { get; set; }
        public int? ProfileId { get; set; }
    }

    public class FeedPostLikeStatusMessageBusEvent : FeedPostMessageBusEventBase
    {
        public bool IsLiked { get; set; }
        public int Count { get; set; }
    }

    public class FeedPostCommentCountMessageBusEvent : FeedPostMessageBusEventBase
    {
        public int Count { get; set; }
    }

    public class FeedPostRemovedMessageBusEvent : FeedPostMessageBusEventBase
    {
        public bool IsRemoved { get; set; }
    }
}
