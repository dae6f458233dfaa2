/*
 * Likes screen for a page post; it sets a back button, the likes title and the no-likes empty
 * text.
 */
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages;

public class PagePostLikesViewModel : ViewModelBase
{
    public override string EmptyViewTitle => AppResources.NoLikes;
    
    public PagePostLikesViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.LikesTitle;
    }
}
