/*
 * Drives the screen shown before sign-in, switching between a news feed, an external prospectus
 * link and the account flow. The bottom menu index sets ViewState, and each ViewState change
 * updates the toolbar and bottom menu and may navigate. GoBack returns to the feed or closes the
 * page. The prospectus link is fetched in the background at construction, so the prospectus tab
 * does nothing until that call has completed with a non-empty URL.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Main
{
    public class AnonymousViewModel : ViewModelBase
    {
        #region Properties
        [Reactive] public AnonymousViewState ViewState { get; set; }
        public FeedViewModel FeedViewModel { get; }
        public string Url { get; set; }
        #endregion

        #region Constructor
        public AnonymousViewModel()
        {
            IsToolbarVisible = true;
            ViewState = AnonymousViewState.Feed;

            FeedViewModel = new FeedViewModel();
#pragma warning disable CS4014
            try
            {
                // The call is not awaited. The try/catch only catches exceptions thrown while
                // starting it. A faulted or canceled task skips the continuation and leaves Url
                // unset.
                TorrarelApi.GetProspectusLandingPage(Environment?.Settings?.AppName).ContinueWith((task) =>
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        var url = task.Result?.URL ?? string.Empty;
                        Url = url;
                    }
                });
            }
            catch (Exception) { }
#pragma warning restore CS4014

            // WhenAnyValue emits the current value on subscription, so the Feed state set above is
            // applied here at once. The Task returned by the async handler is discarded.
            this.WhenAnyValue(x => x.ViewState)
                .Subscribe((viewState) => { HandleViewStateChanged(viewState); });

            // This also fires immediately with the current index, which sets ViewState to Feed
            // again when the index is 0.
            this.WhenAnyValue(x => x.BottomMenuSelectedIndex)
                .Subscribe(HandleBottomMenuSelectedIndexChanged);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Index 1 acts only once Url is known. Setting ViewState to Prospectus opens the link.
        /// Resetting the index to 0 then re-enters this handler through the subscription and sets
        /// ViewState back to Feed. Indexes other than 0 to 2 are ignored.
        /// </summary>
        private void HandleBottomMenuSelectedIndexChanged(int selectedIndex)
        {
            switch (selectedIndex)
            {
                case 0:
                    ViewState = AnonymousViewState.Feed; break;
                case 1:
                    if (!string.IsNullOrEmpty(Url))
                    {
                        ViewState = AnonymousViewState.Prospectus;
                        BottomMenuSelectedIndex = 0;
                    }
                    break;
                case 2:
                    ViewState = AnonymousViewState.Account; break;
            }
        }

        private int _previousSelectedIndex = 0;

        /// <summary>
        /// From Feed this closes the page. From Prospectus or Account, setting the index to 0
        /// routes back to Feed through the index handler. It returns true when it handled the back
        /// press and false for any other state.
        /// </summary>
        public override async Task<bool> GoBack()
        {
            _previousSelectedIndex = BottomMenuSelectedIndex;

            switch (ViewState)
            {
                case AnonymousViewState.Feed:
                    NavigationService.FinishCurrentAppPage();
                    break;
                case AnonymousViewState.Prospectus:
                    BottomMenuSelectedIndex = 0;
                    break;
                case AnonymousViewState.Account:
                    BottomMenuSelectedIndex = 0;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Prospectus keeps the bottom menu and leaves the title unchanged while it opens Url
        /// externally. Account hides both bars before navigating to the institution loader.
        /// </summary>
        private async Task HandleViewStateChanged(AnonymousViewState viewState)
        {
            switch (viewState)
            {
                case AnonymousViewState.Feed:
                    {
                        ToolBarTitle = AppResources.NewsFeedTitle;
                        ShowBottomMenu = true;
                        IsToolbarVisible = true;
                        break;
                    }
                case AnonymousViewState.Prospectus:
                    {
                        ShowBottomMenu = true;
                        await NavigationService.OpenExternalContentAsync(Url);
                        break;
                    }
                case AnonymousViewState.Account:
                    {
                        ToolBarTitle = AppResources.Account;
                        ShowBottomMenu = false;
                        IsToolbarVisible = false;
                        NavigationService.NavigateTo(AppPage.LoadInstitutions);
                        break;
                    }
            }
        }
        #endregion
    }
}
