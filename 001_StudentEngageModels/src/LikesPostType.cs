/*
 * Kind of item a like applies to; Timeline is the default.
 */
namespace StudentEngage.Models
{
    public enum LikesPostType
    {
        Timeline,
        GroupPost,
        Post,
        Comment,
        NewsFeedPost,
        EventPost
    }
}
