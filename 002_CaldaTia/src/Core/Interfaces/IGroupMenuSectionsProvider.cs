/*
 * Returns the list of menu sections for a given group menu.
 */
using System.Collections.Generic;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Core.Interfaces
{
    public interface IGroupMenuSectionsProvider
    {
        List<MenuSection> GetSections(IGroupMenu groupMenu);
    }
}
