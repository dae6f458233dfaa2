/*
 * Builds one MenuSection for a given group menu and exposes an integer Sequence.
 */
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Core.Interfaces
{
    public interface IGroupMenuSectionFactory
    {
        int Sequence { get; }

        MenuSection CreateSection(IGroupMenu groupMenu);
    }
}
