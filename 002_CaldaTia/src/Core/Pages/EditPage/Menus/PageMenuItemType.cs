/*
 * Item kinds are numbered from 1, so a default value of 0 matches no member.
 */
namespace CaldaTia.Core.Pages.EditPage.Menus;

public
enum PageMenuItemType
{
    Text = 1,
    PageImage = 2,
    PageName = 3
}
