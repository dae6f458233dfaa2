/*
 * Values start at 1, so default(ChatType) is 0, which matches no member.
 */
namespace CaldaTia.Core
{
    public enum ChatType
    { 
        InstantMessage = 1,
        SupportHubEnquiry = 2
    }
}
