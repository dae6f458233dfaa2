/*
 * Holds one drawer entry's data: its title, icon, accessibility id, entry type and the side-menu
 * item it selects.
 */
using CaldaTia.Core.Environment;
using CaldaTia.Shared.ViewModels.Main;

namespace CaldaTia.Core.ViewModels.Main
{
    public class NavigationMenuItem
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public MainScreenSideMenuItem ViewState { get; set; }
        public NavigationMenuItemType NavigationMenuItemType { get; set; }
        
        public string AccessibilityId { get; set; }
    }

}
