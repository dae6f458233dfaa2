/*
 * Pages screen model. The navigation parameter picks the starting tab and records whether the user
 * owns pages. The model offers navigation to page editing, to a page's details and to an instant
 * message thread.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Pages
{
    public class PagesViewModel : ViewModelBase
    {
        #region Bindable Properties
        [Reactive]
        public int SelectedPagesTab { get; set; }

        [Reactive]
        public bool UserHasPages { get; set; }
        #endregion

        #region Commands
        public ReactiveCommand<Unit, Unit> NavigatoToUpdatePageCommand { get; set; }
        #endregion

        #region Constructor
        public PagesViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.Pages;
            // A single empty UpdatePageNavigationParameter is created here and handed to the
            // command.
            NavigatoToUpdatePageCommand = CreateNavigationCommand(AppPage.UpdatePage, new UpdatePageNavigationParameter());
        }
        #endregion
        #region Public Methods
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<PagesNavigationParameter>();
            // The tab enum is stored as its int value, for binding to the tab index.
            SelectedPagesTab = (int)parameter.SelectedTab;
            UserHasPages = parameter.UserOwnsPages;
        }

        public void NavigateToPageDetails(int pageId)
        {
            NavigationService.NavigateToPageDetails(pageId);
        }

        public void NavigateToInstantMessageThread(int messageThreadId)
        {
            // -1 means there is no thread, and the call then does nothing. Otherwise the Id is
            // passed as a string in the chat parameter.
            if (messageThreadId != -1)
            {
                NavigationService.NavigateTo(AppPage.InstantMessageThread, new ChatThreadParameter()
                {
                    ChatType = ChatType.InstantMessage,
                    ThreadId = messageThreadId.ToString(),
                });
            }
        }
        #endregion
    }
}
