/*
 * Defines link and post kinds, numbered by declaration order, so URL is 0.
 */
namespace StudentEngage.Models.MobileApi
{
    public enum LinkType
    {
        URL,
        Internal
    }

    public enum PostType
    {
        ProfilePost,
        GroupPost,
        PagePost,
        NewsFeed
    }
}
