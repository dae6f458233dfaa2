/*
 * Two list row kinds; SectionItem is 0 and the default value.
 */
namespace CaldaTia.Core
{
    public enum SectionedListItemType
    {
        SectionItem,
        DataItem
    }
}
