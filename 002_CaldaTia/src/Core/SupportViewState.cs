/*
 * Two support view states; FAQS is 0 and the default value.
 */
namespace CaldaTia.Core
{
    public enum SupportViewState
    {
        FAQS,
        Enquiries,
    }
}
