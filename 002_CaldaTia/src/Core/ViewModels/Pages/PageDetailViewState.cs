/*
 * Page detail tabs; About is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Pages;

public enum PageDetailViewState { About, Posts }
