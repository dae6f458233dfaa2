/*
 * Drives the main screen: it owns the view models shown in each tab and turns the current
 * MainScreenViewState into toolbar and menu settings. ViewState is the central state, and it can
 * be set by the bottom menu index, by drawer items, by the navigate commands or by a restored
 * navigation parameter. Every change flows through WhenAnyValue into HandleViewStateChanged, which
 * sets the title, the right-hand buttons, bottom menu visibility, the drawer lock and the left
 * button. NavigateToFragment and NavigateTo save the prior state, so GoBack can leave Search by
 * restoring it. After a language switch, ReInitializeOnLanguageChange must run to rebuild the
 * cached titles and drawer items.
 */
using System.Reactive;
using System.Reactive.Disposables;
using CaldaTia.Core.Extensions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using System.Reactive.Linq;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.Helper;
using CaldaTia.Shared.ViewModels.Main;
using Galdaria.Common.Portable.Profiling;

namespace CaldaTia.Core.ViewModels.Main
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing cache for ViewStateToToolBarTitle. It is null until first read and is set back
        /// to null by ReInitializeOnLanguageChange.
        /// </summary>
        private Dictionary<MainScreenViewState, string> _viewStateToToolBarTitle;

        /// <summary>
        /// Built lazily so titles are read from AppResources in the current language. Every state
        /// passed to HandleViewStateChanged needs an entry here, or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<MainScreenViewState, string> ViewStateToToolBarTitle => _viewStateToToolBarTitle ??= new Dictionary<MainScreenViewState, string>()
        {
            { MainScreenViewState.Home, AppResources.Home},
            { MainScreenViewState.Explore, AppResources.Explore },
            { MainScreenViewState.Feed, AppResources.NewsFeedTitle },
            { MainScreenViewState.Notifications, AppResources.notifications_title},
            { MainScreenViewState.Messages, AppResources.messages_title},
            { MainScreenViewState.Search, AppResources.Search},
        };
        
        /// <summary>
        /// The state that was active before the last NavigateToFragment or NavigateTo call; GoBack
        /// restores it when leaving Search.
        /// </summary>
        private MainScreenViewState _previousViewState;

        public void ReInitializeOnLanguageChange()
        {
            // Dropping the cache makes the next read of ViewStateToToolBarTitle rebuild it from
            // AppResources, so the title on the next line comes out in the new language.
            _viewStateToToolBarTitle = null;
            ToolBarTitle = ViewStateToToolBarTitle[ViewState];
            DrawerMenuItems = DrawerMenuFactory.GetDrawerMenu(HomeViewModel);
        }
        
        /// <summary>
        /// The Fody [Reactive] attribute weaves change notification into this property, which is
        /// what lets WhenAnyValue in the constructor react to every assignment.
        /// </summary>
        [Reactive]
        public MainScreenViewState ViewState { get; set; }
        /// <summary>
        /// Built from HomeViewModel by DrawerMenuFactory in the constructor and rebuilt after a
        /// language change.
        /// </summary>
        public List<NavigationMenuItem> DrawerMenuItems;
        
        public HomeViewModel HomeViewModel { get; }

        public NotificationsViewModel NotificationsViewModel { get; }

        public ExploreViewModel ExploreViewModel { get; }

        public MessagesViewModel MessagesViewModel { get; }
        public FeedViewModel FeedViewModel { get; }

        public ReactiveCommand<Unit, Unit> NavigateToHome { get; }

        public ReactiveCommand<Unit, Unit> NavigateToFeed { get; }

        public ReactiveCommand<Unit, Unit> NavigateToMessages { get; }

        public ReactiveCommand<Unit, Unit> NavigateToNotifications { get; }
        public ReactiveCommand<Unit, Unit> NavigateToExplore { get; }
        
        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; }
        
        /// <summary>
        /// This initializer calls the static ViewModelBase.NavigateTo with a new
        /// SearchNavigationParameter, not the instance NavigateTo defined further down.
        /// </summary>
        public ReactiveCommand<Unit, Unit> NavigateToSearch { get; } = ReactiveCommand.Create(()
            => ViewModelBase.NavigateTo(AppPage.Search, new SearchNavigationParameter()));
        

        public MainViewModel()
        {
            IsToolbarVisible = true;
            
            // The child view models are created before the subscriptions below, because those
            // subscriptions read NotificationsViewModel and the drawer menu reads HomeViewModel.
            HomeViewModel = new HomeViewModel();
            NotificationsViewModel = new NotificationsViewModel();
            ExploreViewModel = new ExploreViewModel();
            MessagesViewModel = new MessagesViewModel();
            FeedViewModel = new FeedViewModel();
            
            using (new PerformanceTester(nameof(MainViewModel)))
            {
                NavigateToHome = ReactiveCommand.Create(() => NavigateToFragment(MainScreenViewState.Home));
                NavigateToFeed = ReactiveCommand.Create(() => NavigateToFragment(MainScreenViewState.Feed));
                NavigateToMessages = ReactiveCommand.Create(() => NavigateToFragment(MainScreenViewState.Messages));
                NavigateToNotifications = ReactiveCommand.Create(() => NavigateToFragment(MainScreenViewState.Notifications));
                NavigateToExplore = ReactiveCommand.Create(() => NavigateToFragment(MainScreenViewState.Explore));

                // Profile is not a MainScreenViewState. It opens a separate page through
                // NavigationService, passing the current profile id, and then asks the drawer to
                // close.
                NavigateToProfileCommand = ReactiveCommand.Create(() =>
                {
                    var profileNavigationParameter = new ProfileNavigationParameter
                    {
                        ProfileId = CurrentProfileId
                    };
                    NavigationService.NavigateTo(AppPage.Profile, profileNavigationParameter);
                    ShouldCloseDrawer = true;
                });

                // WhenAnyValue emits the current value as soon as it is subscribed, so
                // HandleViewStateChanged also runs here for the initial ViewState. That initial
                // state therefore needs a title entry.
                this.WhenAnyValue(x => x.ViewState)
                    .Subscribe(HandleViewStateChanged);

                // HandleViewStateChanged adds no right buttons for Notifications, so this handler
                // supplies them whenever IsDataLoaded changes while that tab is showing.
                this.WhenAnyValue(x => x.NotificationsViewModel.IsDataLoaded).Subscribe((_) =>
                {
                    if(ViewState == MainScreenViewState.Notifications)
                    {
                        // With no items only Options is shown; with at least one item the buttons
                        // are Delete and then Options.
                        if(NotificationsViewModel.Items.Count <= 0)
                        {
                            RightButtonStates.Clear();
                        }
                        else
                        {
                            RightButtonStates.Clear();
                            RightButtonStates.Add(TopRightButtonState.Delete);
                        }
                        
                        RightButtonStates.Add(TopRightButtonState.Options);
                    }
                });

                // The selected index is cast straight to MainScreenViewState, so index N selects
                // the state whose numeric value is N, and the bottom menu order must match the
                // enum.
                this.WhenAnyValue(x => x.BottomMenuSelectedIndex).Subscribe(HandleBottomMenuSelectedIndexChanged);

                DrawerMenuItems = DrawerMenuFactory.GetDrawerMenu(HomeViewModel);
            }
        }

        public void RestoreNavigationParameter(INavigationParameterStore store)
        {
            // A null store or a missing parameter leaves ViewState unchanged, because the null
            // chain falls back to the current value.
            ViewState = store?.Get<MainScreenNavigationParameter>()?.ViewState ?? ViewState;
        }

        public override void OnBackButtonClicked()
        {
            base.OnBackButtonClicked();
            // The base handler runs first. The Task returned by GoBack is not awaited, so its
            // result is discarded here.
            GoBack();
        }

        private void HandleBottomMenuSelectedIndexChanged(int selectedIndex)
        {
            ViewState = (MainScreenViewState)selectedIndex;
        }

        public void HandleViewStateChanged(MainScreenViewState viewState)
        {
            // Throws KeyNotFoundException for any state that has no title entry.
            ToolBarTitle = ViewStateToToolBarTitle[viewState];

            // Clearing first keeps the previous state's buttons from lingering, since each case
            // below only adds buttons.
            RightButtonStates.Clear();
            switch (viewState)
            {
                // Search hides the bottom menu, locks the drawer and shows a back arrow instead of
                // the hamburger button.
                case MainScreenViewState.Search:
                    ShowBottomMenu = false;
                    IsDrawerLayoutLocked = true;
                    TopLeftButtonState = TopLeftButtonState.Back;
                    break;
                case MainScreenViewState.Home:
                    RightButtonStates.Add(TopRightButtonState.Search);
                    RightButtonStates.Add(TopRightButtonState.Support);
                    ShowBottomMenu = true;
                    IsDrawerLayoutLocked = false;
                    TopLeftButtonState = TopLeftButtonState.Hamburger;
                    break;
                case MainScreenViewState.Feed:
                    RightButtonStates.Add(TopRightButtonState.Search);
                    ShowBottomMenu = true;
                    IsDrawerLayoutLocked = false;
                    TopLeftButtonState = TopLeftButtonState.Hamburger;
                    break;
                case MainScreenViewState.Messages:
                // These states get no right buttons here. For Notifications, the IsDataLoaded
                // subscription may add them later.
                case MainScreenViewState.Notifications:
                case MainScreenViewState.Explore:
                    ShowBottomMenu = true;
                    IsDrawerLayoutLocked = false;
                    TopLeftButtonState = TopLeftButtonState.Hamburger;
                    
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the base allows going back and this screen has nothing left to
        /// unwind. Leaving Search or resetting the bottom tab counts as handling the back press, so
        /// those paths return false.
        /// </summary>
        public override async Task<bool> GoBack()
        {
            if (await base.GoBack())
            {
                if (ViewState == MainScreenViewState.Search)
                {
                    ViewState = _previousViewState;
                    return false;
                }
                
                if (BottomMenuSelectedIndex != 0)
                {
                    // Setting the index to 0 triggers HandleBottomMenuSelectedIndexChanged, which
                    // sets ViewState to the state with value 0.
                    BottomMenuSelectedIndex = 0;
                    return false;
                }
                return true;
            }

            return false;
        }

        public void ShowDrawerMenuItem(MainScreenSideMenuItem viewState)
        {
            // Forwards the item as its integer value, so both overloads share the switch below.
            ShowDrawerMenuItem((int)viewState);
        }
        
        public void ShowDrawerMenuItem(int drawerItemIndex)
        {
            // Any integer that matches none of the cases throws ArgumentOutOfRangeException in the
            // default branch.
            switch ((MainScreenSideMenuItem)drawerItemIndex)
            {
                case MainScreenSideMenuItem.Home:
                    NavigateToFragment(MainScreenViewState.Home);
                    // Setting the index also runs HandleBottomMenuSelectedIndexChanged, which sets
                    // ViewState to the MainScreenViewState that has the same number as this drawer
                    // item.
                    BottomMenuSelectedIndex = drawerItemIndex;
                    break;
                case MainScreenSideMenuItem.PermissionsAndInteractions:
                    ViewModelBase.NavigateTo(AppPage.PermissionsAndInteractions, null);
                    break;
                case MainScreenSideMenuItem.MyCollege:
                    // Hands off to HomeViewModel's command through the ExecuteCommand extension.
                    HomeViewModel.NavigateToMyCollegeCommand.ExecuteCommand();
                    break;
                case MainScreenSideMenuItem.SupportHub:
                    ViewModelBase.NavigateTo(AppPage.SupportHub, new SupportNavigationParameter());
                    break;
                case MainScreenSideMenuItem.Policies:
                    ViewModelBase.NavigateTo(AppPage.Policies, null);
                    break;
                case MainScreenSideMenuItem.Settings:
                    ViewModelBase.NavigateTo(AppPage.Settings, null);
                    break;
                case MainScreenSideMenuItem.Logout:
                    Environment.Logout(true);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void NavigateTo(AppPage appPage)
        {
            // Saving the current state first lets GoBack return to it from Search.
            _previousViewState = ViewState;
            ViewState = MainScreenViewState.Search;
        }

        private void NavigateToFragment(MainScreenViewState viewState)
        {
            // Records the outgoing state before switching. Assigning ViewState then runs
            // HandleViewStateChanged through the subscription.
            _previousViewState = ViewState;
            ViewState = viewState;
        }
    }
}
