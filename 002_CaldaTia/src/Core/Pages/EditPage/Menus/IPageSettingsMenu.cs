/*
 * Three page actions that page-settings section factories receive and can invoke.
 */
namespace CaldaTia.Core.Pages.EditPage.Menus;

public
interface IPageSettingsMenu
{
    void AddPagePhoto();
    void AddPageName();
    void AddPageAdmins();
}
