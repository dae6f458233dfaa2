/*
 * Kind of post or of its target; ProfilePost is the default value.
 */
namespace StudentEngage.Models
{
    public enum PostType
    {
        ProfilePost,
        GroupPost,
        PagePost,
        PagePostComment,
        Timeline,
        Group,
        Profile,
        Page,
        Feed,
        Comment
    }
}
