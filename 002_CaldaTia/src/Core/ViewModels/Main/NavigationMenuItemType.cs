/*
 * Marks a navigation menu entry as either a Section or an Item.
 */
namespace CaldaTia.Core.ViewModels.Main;

public enum NavigationMenuItemType
{
    Section,
    Item
}
