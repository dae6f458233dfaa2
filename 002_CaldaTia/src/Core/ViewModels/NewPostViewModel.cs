using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels
{
    public class NewPostViewModel : ViewModelBase
    {
        [Reactive] public int PostId { get; set; }
        [Reactive] public PostType PostType { get; set; }

        public NewPostViewModel()
        {
            TopLeftButtonState = CaldaTia.Core.ViewModels.Base.TopLeftButtonState.Back;
            ToolBarTitle = AppResources.PostTitle;
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<PostNavigationParameter>();
            // An Id of zero or less falls back to the current profile, e.g. Id 0 with profile 42
            // gives PostId 42.
            PostId = parameter.Id > 0 ? parameter.Id : CurrentProfileId;
            PostType = parameter.PostType;
        }
    }
}
