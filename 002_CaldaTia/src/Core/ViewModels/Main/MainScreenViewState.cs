/*
 * Main screen sections; Home is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Main;

public enum MainScreenViewState
{
    Home,
    Feed,
    Messages,
    Notifications,
    Explore,
    Search
}
