/*
 * Builds the page-settings menu section with one text item that calls AddPageAdmins on the given
 * menu; Sequence 3 places it after the photo and name sections.
 */
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Pages.EditPage.Menus.Factories;

public class PageAdminsSectionFactory : IPageSettingsSectionFactory
{
	public string AdminsSectionLabel = AppResources.PageAdmins;
	public string EditAdminsLabel = AppResources.EditPageAdmins;

	public int Sequence => 3;

	public PageMenuSection CreateSection(IPageSettingsMenu pageMenu)
	{
		var menuItems = new List<PageMenuItem>
		{
			new () {Label = EditAdminsLabel, Action = () => pageMenu.AddPageAdmins(), MenuItemType = PageMenuItemType.Text}
		};

		return new PageMenuSection { Label = AdminsSectionLabel, Items = menuItems };
	}
}
