/*
 * Builds the page-photo section with one PageImage item that calls AddPagePhoto; Sequence 1 makes
 * it the first section.
 */
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Pages.EditPage.Menus.Factories;

public class PagePhotoSectionFactory : IPageSettingsSectionFactory
{
	public string PhotoSectionLabel = AppResources.PagePhoto;
	public string EditPhotoLabel = AppResources.EditPagePhoto;

	public int Sequence => 1;

	/// <summary>
	/// The Action is a closure over pageMenu, so it runs against the menu passed in here.
	/// </summary>
	public PageMenuSection CreateSection(IPageSettingsMenu pageMenu)
	{
		var menuItems = new List<PageMenuItem>
		{
			new () {Label = EditPhotoLabel, Action = () => pageMenu.AddPagePhoto(), MenuItemType = PageMenuItemType.PageImage}
		};

		return new PageMenuSection {Label = PhotoSectionLabel, Items = menuItems};
	}
}
