/*
 * Builds one PageMenuSection for an IPageSettingsMenu and reports an integer Sequence.
 */
using CaldaTia.Core.Pages.EditPage.Menus;

namespace CaldaTia.Core.Pages.EditPage.Menus.Factories;

public
interface IPageSettingsSectionFactory
{
    int Sequence { get; }

    PageMenuSection CreateSection(IPageSettingsMenu groupMenu);
}
