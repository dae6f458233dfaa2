/*
 * Side menu entries; Home is first and so the default value.
 */
namespace CaldaTia.Shared.ViewModels.Main;

public enum MainScreenSideMenuItem
{
    Home,
    MyCollege,
    SupportHub,
    Policies,
    Settings,
    Logout,
    PermissionsAndInteractions
}
