/*
 * Builds the side drawer entries for the home screen in a fixed order. Home comes first, then My
 * College when the view model marks it visible, then Support Hub with a section separator when the
 * support desk is available. Policies, Settings and Logout always close the list. Each call builds
 * and returns a new list.
 */
using System.Collections.Generic;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Shared.ViewModels.Main;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Main;

public class DrawerMenuFactory
{
    /// <summary>
    /// vm is dereferenced without a check, so it must not be null. For example, with the
    /// institution hidden and no support desk the result holds four items: Home, Policies,
    /// Settings, Logout. With both enabled it holds seven, counting the separator.
    /// </summary>
    public static List<NavigationMenuItem> GetDrawerMenu(HomeViewModel vm)
    {
        var items = new List<NavigationMenuItem> 
        {
            new()
            {
                Title = AppResources.Home,
                Icon = "ic_home",
                ViewState = MainScreenSideMenuItem.Home,
                NavigationMenuItemType = NavigationMenuItemType.Item,
                AccessibilityId = "Home"
            }
        };

        // The title is read from a static HomeViewModel member rather than from AppResources.
        if (vm.IsMyInstitutionVisible)
            items.Add(new NavigationMenuItem
            {
                Title = HomeViewModel.MyCollegeText,
                Icon = "ic_myuniversity",
                ViewState = MainScreenSideMenuItem.MyCollege,
                NavigationMenuItemType = NavigationMenuItemType.Item,
                AccessibilityId = "MyUniversity"
            });


        if (HomeViewModel.IsSupportDeskAvailable())
        {
            // The separator sets only its item type, with no title, icon or view state. It sits
            // right after Support Hub.
            items.AddRange(new List<NavigationMenuItem> {
                new() {
                    Title = AppResources.SupportHub,
                    Icon = "ic_support",
                    ViewState = MainScreenSideMenuItem.SupportHub,
                    NavigationMenuItemType = NavigationMenuItemType.Item,
                    AccessibilityId = "Support"},
                new() { NavigationMenuItemType = NavigationMenuItemType.Section}

            } );
        }


        items.AddRange(new List<NavigationMenuItem>
        {
            new()
            {
                Title = AppResources.Policies,
                Icon = "ic_polices",
                ViewState = MainScreenSideMenuItem.Policies,
                NavigationMenuItemType = NavigationMenuItemType.Item,
                AccessibilityId = "Policies"
            },

            new()
            {
                Title = AppResources.settings_title,
                Icon = "ic_settings",
                ViewState = MainScreenSideMenuItem.Settings,
                NavigationMenuItemType = NavigationMenuItemType.Item,
                AccessibilityId = "Settings"
            },
            new()
            {
                Title = AppResources.Logout,
                Icon = "ic_logout",
                ViewState = MainScreenSideMenuItem.Logout,
                NavigationMenuItemType = NavigationMenuItemType.Item
            }
        });
        return items;
    }
}
