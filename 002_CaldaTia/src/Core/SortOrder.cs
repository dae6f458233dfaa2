/*
 * Desc comes first, so default(SortOrder) is Desc, not Asc.
 */
namespace CaldaTia.Core
{
    public enum SortOrder
    {
        Desc,
        Asc
    }
}
