/*
 * Serves as the base for screen view models. It exposes the current AppEnvironment's API clients,
 * settings, and dialog and navigation services as static shortcuts, and holds the reactive
 * toolbar, search, drawer and bottom-menu state that views bind to. The constructor wires the
 * search-navigation, back and search-toggle commands. A back press goes through GoBack, which
 * subclasses can override, and the current page is finished only when GoBack returns true. The
 * bottom tab list is rebuilt on every read from the login state and settings.
 */
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Settings;
using CaldaTia.Core.Network;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.NavigationParameters;

namespace CaldaTia.Core.ViewModels.Base
{
    public abstract class ViewModelBase : ReactiveObject, IHasIsBusy
    {
        protected static AppEnvironment Environment
        {
            get { return AppEnvironment.Current; }
        }

        protected static TorrarelApi TorrarelApi
        {
            get { return Environment.TorrarelApi; }
        }

        protected static Core.Settings.Settings Settings
        {
            get { return Environment.Settings; }
        }

        protected static ITorrarelApiV2 TorrarelApiV2
        {
            get { return Environment.TorrarelApiV2; }
        }

        protected static IDialogService DialogService
        {
            get { return Environment.DialogService; }
        }

        protected static IDialogService LangDialogService
        {
            get { return Environment.LangDialogService; }
        }

        protected static INavigationService NavigationService
        {
            get { return Environment.NavigationService; }
        }

        /// <summary>
        /// When the environment has no OwnerUserId, this returns -1, so callers always get an int
        /// instead of null.
        /// </summary>
        protected int CurrentProfileId
        {
            get { return Environment.OwnerUserId ?? -1; }
        }

        public ReactiveCommand<Unit, Unit> NavigateToSearchCommand { get; set; }
        public ReactiveCommand<Unit, Unit> ToggleSearchLayoutCommand { get; set; }

        /// <summary>
        /// A new list is built on every get, so it reflects the login state at the time of reading.
        /// </summary>
        public List<BottomTabItem> BottomTabs
        {
            get
            {
                return GetBottomTabsItems();
            }
        }

        [Reactive]
        public ObservableCollection<TopRightButtonState> RightButtonStates { get; set; }

        [Reactive]
        public bool IsBusy { get; set; }

        public virtual bool CanGoBack => true;
        [Reactive]
        public int BottomMenuSelectedIndex { get; set; }

        [Reactive]
        public bool ShowBottomMenu { get; set; }

        [Reactive]
        public bool IsDrawerLayoutLocked { get; set; }

        [Reactive]
        public bool ShouldCloseDrawer { get; set; }

        [Reactive]
        public bool IsToolbarVisible { get; set; }

     
        public bool IsStatusBarStyleLightContent => true;

       
        [Reactive]
        public TopLeftButtonState TopLeftButtonState { get; set; }
        [Reactive]
        public string ToolBarTitle { get; set; }
        [Reactive]
        public bool IsSearchVisible { get; set; }
        [Reactive]
        public bool IsSearchIconVisible { get; set; }

        [Reactive]
        public SearchType SearchType { get; set; }
        public virtual string EmptyViewTitle { get; }
        public virtual string EmptyViewDescription { get; }
        public ReactiveCommand<Unit, Unit> BackButtonClickCommand { get; set; }
        /// <summary>
        /// Starts with an empty right-button collection and no left button. SearchType is read only
        /// when the search command runs, not here.
        /// </summary>
        protected ViewModelBase()
        {
            RightButtonStates = new ObservableCollection<TopRightButtonState>();
            TopLeftButtonState = TopLeftButtonState.None;
          
            // NavigateToSearch passes the SearchType value current at execution time inside a new
            // SearchNavigationParameter.
            NavigateToSearchCommand = CheckedCommand.Create(NavigateToSearch);
            BackButtonClickCommand = ReactiveCommand.Create(OnBackButtonClicked);
            ToggleSearchLayoutCommand = ReactiveCommand.Create(ToggleSearch);
        }

        public virtual void OnViewShown() { }

        public virtual void ClearViewStateStack() { }

        void NavigateToSearch()
        {
            NavigationService.NavigateTo(AppPage.Search, new SearchNavigationParameter() { SearchType = SearchType });
        }


        void ToggleSearch()
        {
            IsSearchVisible = !IsSearchVisible;
        }

        /// <summary>
        /// Runs from BackButtonClickCommand. It calls FinishCurrentAppPage only after GoBack has
        /// completed and returned true.
        /// </summary>
        public virtual async void OnBackButtonClicked()
        {
            if (await GoBack())
                NavigationService.FinishCurrentAppPage();
        }

        /// <summary>
        /// An open search layout absorbs the first back press: the layout is closed and false is
        /// returned, so the page stays. With search closed, true lets the caller finish the page.
        /// </summary>
        public virtual async Task<bool> GoBack()
        {
            if (IsSearchVisible)
            {
                IsSearchVisible = !IsSearchVisible;
                return await Task.FromResult(false);
            }
            return await Task.FromResult(true);
        }

        private List<BottomTabItem> GetBottomTabsItems()
        {
            List<BottomTabItem> tabItems = new List<BottomTabItem>();
            // Logged-in users get five tabs, starting with Home. Logged-out users get three tabs
            // only when PreLoginScreenAvailable is set; otherwise the list stays empty.
            if (AppEnvironment.Current.IsLoggedIn)
            {
                tabItems = new List<BottomTabItem>
                {
                    new BottomTabItem { Title = AppResources.Home, Icon = "ic_home" },
                    new BottomTabItem { Title = AppResources.tab_feed_title, Icon = "ic_feed" },
                    new BottomTabItem { Title = AppResources.messages_title, Icon = "ic_messages" },
                    new BottomTabItem { Title = AppResources.notifications_title, Icon = "ic_notifications" },
                    new BottomTabItem { Title = AppResources.Explore, Icon = "ic_explore" }
                };
            }
            else
            {
                if(AppEnvironment.Current.Settings.PreLoginScreenAvailable)
                {
                    tabItems = new List<BottomTabItem>
                    {
                        new BottomTabItem { Title = AppResources.tab_feed_title, Icon = "ic_feed" },
                        new BottomTabItem { Title = AppResources.tab_prospectus, Icon = "ic_prospectus" },
                        new BottomTabItem { Title = AppResources.tab_account, Icon = "ic_account" }
                    };
                }

            }
            return tabItems;

        }
        /// <summary>
        /// Forwards to the current NavigationService, and parameter defaults to null when omitted.
        /// </summary>
        public static void NavigateTo(AppPage appPage, object parameter = null)
        {
            NavigationService.NavigateTo(appPage, parameter);

        }
        /// <summary>
        /// The page and parameter are captured when the command is created, so every execution
        /// navigates to the same target with the same parameter object.
        /// </summary>
        protected static ReactiveCommand<Unit, Unit> CreateNavigationCommand(AppPage page, object parameter = null)
        {
            return CheckedCommand.Create(() => { ViewModelBase.NavigateTo(page, parameter); });
        }
    }
}
