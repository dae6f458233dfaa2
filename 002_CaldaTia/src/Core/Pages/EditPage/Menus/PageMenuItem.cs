/*
 * Adds a page item kind field to the base menu item.
 */
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Core.Pages.EditPage.Menus
{
    public class PageMenuItem : MenuItem
    {
        public PageMenuItemType MenuItemType;
    }
}
