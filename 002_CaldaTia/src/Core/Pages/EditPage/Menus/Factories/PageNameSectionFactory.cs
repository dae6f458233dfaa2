/*
 * Builds the page-name section with one PageName item whose action calls AddPageName; Sequence 2
 * places it between photo and admins.
 */
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Pages.EditPage.Menus.Factories;

public class PageNameSectionFactory : IPageSettingsSectionFactory
{
	/// <summary>
	/// Labels are read from resources once, when the instance is created.
	/// </summary>
	public string NameSectionLabel = AppResources.PageName;
	public string EditNameLabel = AppResources.EditPageName;

	public int Sequence => 2;

	public PageMenuSection CreateSection(IPageSettingsMenu pageMenu)
	{
		var menuItems = new List<PageMenuItem>
		{
			new () {Label = EditNameLabel, Action = () => pageMenu.AddPageName(), MenuItemType = PageMenuItemType.PageName}
		};

		return new PageMenuSection { Label = NameSectionLabel, Items = menuItems };
	}
}
