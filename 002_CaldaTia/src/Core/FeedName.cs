/*
 * Names four feed kinds; Unified is 0 and the default value.
 */
namespace CaldaTia.Core
{
    public enum FeedName
    {
        Unified,
        Profile,
        Page,
        Group
    }
}
