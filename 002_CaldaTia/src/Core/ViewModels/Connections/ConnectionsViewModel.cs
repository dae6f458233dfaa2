using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.ViewModels.Connections
{
    public class ConnectionsViewModel : ViewModelBase
    {
        public override string EmptyViewTitle => Localization.Resources.AppResources.ZeroState_Users;

        [Reactive] public int ProfileId { get; set; }
        [Reactive] public int PagerIndex { get; set; }
        [Reactive] public bool IsCurrentProfileId { get; set; }
        [Reactive] public bool IsSearchEnabled { get; set; }
        [Reactive] public bool IsBusy { get; set; }
        public ConnectionsViewModel()
        {
            ToolBarTitle = Localization.Resources.AppResources.Connections;
            TopLeftButtonState = TopLeftButtonState.Back;
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var navigationParameter = store.Get<ConnectionsNavigationParameter>();
            ProfileId = navigationParameter.ProfileId;
            // True when this list belongs to CurrentProfileId. It is recomputed only when the
            // parameter is read.
            IsCurrentProfileId = ProfileId == CurrentProfileId;
            // Taken as given from the parameter, with no range check here.
            PagerIndex = navigationParameter.PagerIndex;
        }
    }
}
