/*
 * Collects menu sections from each injected factory in ascending Sequence order and skips any
 * factory that returns null.
 */
using CaldaTia.Core.Pages.EditPage.Menus.Factories;

namespace CaldaTia.Core.Pages.EditPage.Menus;

public class PageSettingsSectionsProvider : IPageSettingsSectionsProvider
{
	private readonly IEnumerable<IPageSettingsSectionFactory> _pageSettingsSectionFactories;

	public PageSettingsSectionsProvider(IEnumerable<IPageSettingsSectionFactory> pageSettingsSectionFactories)
	{
		_pageSettingsSectionFactories = pageSettingsSectionFactories;
	}

	public List<PageMenuSection> GetSections(IPageSettingsMenu pageSettingsMenu)
	{
		var sections = new List<PageMenuSection>();

		// OrderBy is stable, so factories with equal Sequence keep their enumeration order; with
		// 1, 2 and 3 the list is photo, name, admins.
		foreach (var menuSection in _pageSettingsSectionFactories.OrderBy(f => f.Sequence))
		{
			var section = menuSection.CreateSection(pageSettingsMenu);
			if (section != null)
				sections.Add(section);
		}

		return sections;
	}
}
