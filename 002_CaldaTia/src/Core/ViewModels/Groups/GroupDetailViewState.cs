/*
 * Group detail tabs; About is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Groups;

public enum GroupDetailViewState { About, Posts }
