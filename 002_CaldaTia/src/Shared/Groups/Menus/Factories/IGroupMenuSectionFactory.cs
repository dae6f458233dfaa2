using CaldaTia.Core.Services.Groups.Menus;
using CaldaTia.Core.Services.Menus;

namespace CaldaTia.Shared.Groups.Menus.Factories {
    /// <summary>
    /// Factory that helps to creat a menu section for the group menu
    /// </summary>
    public interface IGroupMenuSectionFactory {
        /// <summary>
        /// Location of the section in the parent menu
        /// </summary>
        int Sequence { get; }

        /// <summary>
        /// Creates a section for the group menu
        /// </summary>
        /// <param name="groupMenu"></param>
        /// <returns></returns>
        MenuSection CreateSection(IGroupMenu groupMenu);
    }
}
