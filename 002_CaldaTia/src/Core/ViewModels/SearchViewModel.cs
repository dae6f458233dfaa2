using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using ReactiveUI.Fody.Helpers;

namespace CaldaTia.Core.ViewModels;

public class SearchViewModel : ViewModelBase
{
    [Reactive]
    public bool IsBusy { get; set; }

    /// <summary>
    /// A title and back button are all this screen sets up.
    /// </summary>
    public SearchViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.Search;
    }
}
