using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages;

public class PagePostPublishViewModel : ViewModelBase
{
    public int PageId { get; set; }

    public PagePostPublishViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.PostTitle;
    }

    /// <summary>
    /// Copies the target page id from the navigation parameter. PageId stays 0 until this runs.
    /// </summary>
    public void ReadNavigationParameter(INavigationParameterStore store)
    {
        var parameter = store.Get<PagePostPublishNavigationParameter>();
        PageId = parameter.PageId;
    }
}
