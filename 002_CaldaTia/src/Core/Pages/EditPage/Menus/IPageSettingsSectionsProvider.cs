/*
 * Assembles the page-settings menu as a list of PageMenuSection for one IPageSettingsMenu.
 */
using System.Collections.Generic;
using CaldaTia.Core.Pages.EditPage.Menus.Factories;

namespace CaldaTia.Core.Pages.EditPage.Menus;

public
interface IPageSettingsSectionsProvider
{
    List<PageMenuSection> GetSections(IPageSettingsMenu pageSettingsMenu);
}
