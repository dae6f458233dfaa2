/*
 * Explore screen modes; ShowExplore is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Home;

public enum ExploreViewState { ShowExplore, ShowSearch }
