/*
 * Hosts the main tabbed screen: a non-swipeable view pager of fragments built from the
 * MainViewModel's child view models, a bottom navigation bar and a side drawer. Bottom-bar and
 * drawer taps are handed to the view model, and a ReactiveUI subscription to its ViewState then
 * moves the pager, sets the toolbar title and right-hand buttons, logs page analytics and
 * refreshes the visible fragment. OnCreate wires listeners, drawer items, the pager and the
 * bindings in that order. Half a second later it handles any push-notification extras in the
 * launch intent; OnNewIntent does the same for later intents. Fragment fields are set only when
 * GetFragment builds a page, so refreshes skip tabs not yet built.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using System;
using System.Linq;
using System.Reactive.Linq;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Search;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.PushNotifications;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Localization.Resources;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Google.Android.Material.Navigation;
using CaldaTia.Droid.Infrastructure.Listeners;
using System.Collections.Generic;
using CaldaTia.Shared.ViewModels.Main;
using CaldaTia.Droid.Infrastructure.CustomViews;
using System.Reactive;
using AndroidX.Core.Content.Resources;
using CaldaTia.Droid.Activities.Base;
using System.Threading.Tasks;
using Google.Android.Material.BottomNavigation;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// Locked to portrait, so rotating the device does not recreate the activity and rebuild the
    /// pager.
    /// </summary>
    [Activity(Label = "Student Hub",
              ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FeedActivityBase<MainViewModel>, NavigationView.IOnNavigationItemSelectedListener, Infrastructure.Interfaces.IFileDownloadRequest
    {
        /// <summary>
        /// Kept so RefreshCurrentFragmentIfPending can reach the visible tab; it stays null until
        /// GetFragment builds the Home page.
        /// </summary>
        private HomeFragment _homeFragment;

        private MessagesFragment _messagesFragment;

        private NotificationsFragment _notificationsFragment;

        private ExploreFragment _exploreFragment;

        private FeedFragment _feedFragment;

        public const string MainActivityStartViewStateKey = "MainActivityStartViewState";

        /// <summary>
        /// Set once in OnCreate and shared with the pager; its Count also sets how many pages are
        /// kept offscreen.
        /// </summary>
        public ViewPagerAdapter Adapter { get; set; }

        /// <summary>
        /// Looked up afresh on each access rather than cached, so this and the view properties
        /// below are only usable after SetContentView in OnCreate.
        /// </summary>
        private NonSwipeableViewPager ViewPager => FindViewById<NonSwipeableViewPager>(Resource.Id.viewPager);

        private LinearLayout DrawerMidLayout => FindViewById<LinearLayout>(Resource.Id.layout_navigation_item);

        private NavigationView NavigationView => FindViewById<NavigationView>(Resource.Id.navigationView);

        private LinearLayout Footer => FindViewById<LinearLayout>(Resource.Id.footer);

        /// <summary>
        /// The first header of the navigation view; the profile views below are searched inside
        /// this header, not in the whole layout.
        /// </summary>
        private View HeaderView => NavigationView.GetHeaderView(0);

        private ImageView HeaderImageView => FindViewById<ImageView>(Resource.Id.imgSideMenuHeaderImage);

        private LinearLayout ProfileLayout => HeaderView.FindViewById<LinearLayout>(Resource.Id.layoutProfile);

        private ImageView ProfileImageView => HeaderView.FindViewById<ImageView>(Resource.Id.imgProfile);

        private TextView ProfileNameTextView => HeaderView.FindViewById<TextView>(Resource.Id.txtProfileName);

        protected override void OnResume()
        {
            base.OnResume();
            // Lets the visible tab run any refresh it has marked as pending while the activity was
            // in the background.
            RefreshCurrentFragmentIfPending();
            // The discard means OnResume does not wait for the terms check; the callback it is
            // given logs the user out.
            _ = AppEnvironment.Current.CheckTerms(() => AppEnvironment.Current.Logout());
            // Observation of the online indicator is started on every resume, not only the first.
            IocCommon.OnlineIndicatorNotificationCenter.BeginObserving();
        }

        protected override async void OnStart()
        {
            base.OnStart();

            // The prompt is offered once: the setting is stored before the request, so later
            // starts skip this block whether or not the user granted permission.
            if (AppEnvironment.Current.IsLoggedIn && SettingsHelper.Get(SettingKey.AndroidNotificationsPermissionRequested) == null)
            {
                SettingsHelper.Set(SettingKey.AndroidNotificationsPermissionRequested, "true");

                if (!PermissionUtils.PostNotificationsPermissionEnabled(this))
                {
                    // Request code 2 tags this request; it is only asked for when notifications
                    // are not already allowed.
                    RequestPermissions(PermissionUtils.GetPostNotificationsPermissions(), 2);
                }
            }

            // Registration runs on every start, logged in or not, after the permission check.
            await Notifications.Register(this);
        }

        protected override async void OnNewIntent(Intent intent)
        {
            // A new intent for the running activity is treated as a possible push-notification
            // tap; false marks it as not a fresh launch, so no "loaded from push notification"
            // event is logged.
            await NavigateFromPushNotification(intent, false);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // exceptionText is updated before each step, so if any step throws, the rethrown
            // exception names that step or the null it was checking.
            var exceptionText = "base.OnCreat";
            try
            {
                base.OnCreate(savedInstanceState);
                exceptionText = $"Environment is null: {Environment == null}";
                Environment.PrintAppElapsedTime("MainActivity 1");

                exceptionText = "Calling SetContentView()";
                SetContentView(Resource.Layout.activity_main);


                exceptionText = $"Environment.ViewModelLocator is null: {Environment.ViewModelLocator == null}";
                // ViewModel must be set here, before SetListener hands it to the listeners and
                // AddItemsToDrawer reads it.
                ViewModel = Environment.ViewModelLocator.MainViewModel;

                exceptionText = $"Calling SetListener()";
                SetListener();

                exceptionText = $"Calling AddItemsToDrawer()";
                AddItemsToDrawer();

                exceptionText = "Calling SetNavigationMenuItemsFont()";
                SetNavigationMenuItemsFont();

                exceptionText = $"BottomNavigationView is null: {BottomNavigationView == null}";
                BottomNavigationView.DisableShiftMode(this);

                exceptionText = $"ViewPager is null: {ViewPager == null}";
                // The chained assignment stores the same adapter in the property and on the pager.
                ViewPager.Adapter = Adapter = new ViewPagerAdapter(this, SupportFragmentManager);
                // An offscreen limit equal to the page count keeps every created tab alive, so the
                // stored fragment fields keep pointing at live pages.
                ViewPager.OffscreenPageLimit = Adapter.Count;

                // Each page change recomputes the totals, so they follow the page now shown.
                ViewPager.PageSelected += (s, e) => RefreshTotals(false);

                // The d callback collects each binding, so ReactiveUI can make them on activation
                // and dispose of them on deactivation.
                this.WhenActivated(SetBindings);

                exceptionText = $"Calling SetEventHandler()";
                SetEventHandler();

                Environment.PrintAppElapsedTime("MainActivity 2");
                // One message covers several nulls because the two styling lines below touch all
                // of them.
                exceptionText = $"IocCommon.Settings.ColorSettings.TorrarelColor1 is null: {IocCommon.Settings?.ColorSettings?.TorrarelColor1 == null}"
                              + $"\nProfileLayout is null: {ProfileLayout == null}, Background is null: {ProfileLayout?.Background == null}"
                              + $"\nHeaderImageView is null: {HeaderImageView == null}";

                /// Navigation drawer styling
                ProfileLayout?.Background.SetColorFilter(new PorterDuffColorFilter(ColorSettings.TorrarelColor1.ToColor(), PorterDuff.Mode.Overlay));
                // The header image gets the same overlay tint as the profile background; the
                // null-conditional skips it if the view is absent.
                HeaderImageView?.SetColorFilter(new PorterDuffColorFilter(ColorSettings.TorrarelColor1.ToColor(), PorterDuff.Mode.Overlay));

                // Push handling on launch is posted 500 ms later on the main looper, after
                // OnCreate has returned; true marks a fresh app instance so the analytics event is
                // logged.
                new Handler(Looper.MainLooper).PostDelayed(async () =>
                {
                    await NavigateFromPushNotification(Intent, true);
                }, 500);
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the last recorded step, and the original is kept as
                // the inner exception.
                throw new Exception(exceptionText, ex);
            }
        }

        private async Task NavigateFromPushNotification(Intent intent, bool isNewAppInstance)
        {
            // The view model restores any navigation parameter the intent carries. The bottom bar
            // is then set from ViewState, whose enum value is used as the menu index.
            ViewModel.RestoreNavigationParameter(new NavigationParameterStore(intent));
            BottomMenuSelectedIndex = (int)ViewModel.ViewState;

            // All three extras must be present; if any one is missing, only the view-state restore
            // above happens.
            if (intent.Extras != null
                && intent.Extras.ContainsKey("PN_CONTEXT")
                && intent.Extras.ContainsKey("PN_CONTEXT_ID")
                && intent.Extras.ContainsKey("PN_ID"))
            {
                string PN_CONTEXT = intent.Extras.GetString("PN_CONTEXT");
                string PN_CONTEXT_ID = intent.Extras.GetString("PN_CONTEXT_ID");
                int PN_ID = intent.Extras.GetInt("PN_ID");

                // The extras are removed once read, so handling the same intent again does not
                // repeat the navigation or the mark-as-read.
                intent.RemoveExtra("PN_CONTEXT");
                intent.RemoveExtra("PN_CONTEXT_ID");
                intent.RemoveExtra("PN_ID");

                // Only a fresh launch counts as the app being loaded from a notification; the
                // context is sent as a custom property.
                if (isNewAppInstance)
                {
                    Dictionary<string, string> customProperties = new Dictionary<string, string>
                            {
                                { "Context", PN_CONTEXT }
                            };
                    AppEnvironment.Current.AddEdgeRolesToAnalyticsMetaData();
                    Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsApplicationLoadedFromPushNotification, customProperties);
                }


                // If no target intent comes back, nothing is marked read and no activity starts.
                Intent navigateToIntent = Notifications.CreateNavigateToIntent(this, PN_CONTEXT, PN_CONTEXT_ID);

                if (navigateToIntent != null)
                {
                    /* Only for InstantMessageAlerts we won't mark it as read while notification is tapped */
                    if (PN_CONTEXT != "InstantMessage"
                    && PN_CONTEXT != "Unknown")
                    {
                        // A failure to mark the notification read is reported to Crashes and does
                        // not stop the navigation below.
                        try
                        {
                            await AppEnvironment.Current
                                            .TorrarelApiV2
                                            .MarkNotificationAsRead(PN_ID);
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                        }
                    }

                    StartActivity(navigateToIntent);
                }
            }
        }

        /// <summary>
        /// The position is cast straight to MainScreenViewState, so page order must match the enum
        /// values. Each call builds a new fragment and overwrites the stored field. Search gets no
        /// field, so RefreshCurrentFragmentIfPending never reaches it. An unmatched position
        /// returns null.
        /// </summary>
        public ReactiveFragment GetFragment(int position)
        {
            MainScreenViewState viewState = (MainScreenViewState)position;
            Dbg.Write($"Creating fragment for {viewState}");
            ReactiveFragment toReturn = null;
            switch (viewState)
            {
                case MainScreenViewState.Home:
                    toReturn = _homeFragment = new HomeFragment(ViewModel.HomeViewModel);
                    break;
                case MainScreenViewState.Feed:
                    toReturn = _feedFragment = new FeedFragment(ViewModel.FeedViewModel);
                    break;
                case MainScreenViewState.Explore:
                    toReturn = _exploreFragment = new ExploreFragment(ViewModel.ExploreViewModel);
                    break;
                case MainScreenViewState.Notifications:
                    toReturn = _notificationsFragment = new NotificationsFragment(ViewModel.NotificationsViewModel);
                    break;
                case MainScreenViewState.Messages:
                    toReturn = _messagesFragment = new MessagesFragment(ViewModel.MessagesViewModel);
                    break;
                case MainScreenViewState.Search:
                    toReturn = new SearchFragment();
                    break;
            }

            return toReturn;
        }

        private void SetBindings(Action<IDisposable> d)
        {   
            // This subscription is what switches tabs. WhenAnyValue also emits the current value
            // straight away, so the initial state is applied on activation.
            d(this.WhenAnyValue(x => x.ViewModel.ViewState)
                     .Subscribe(OnViewStateChanged));

            // Once profile info exists, TalkBack reads the name view as the display name followed
            // by " Profile"; WhereNotNull holds this back until then.
            d(this.WhenAnyValue(x => x.ViewModel.HomeViewModel.ProfileInfo).WhereNotNull().Subscribe((BasicProfileDtoViewModel vm) =>
            {
                ProfileNameTextView.ContentDescription = ViewModel.HomeViewModel.ProfileInfo.DisplayName + " Profile";
            }));

            d(this.OneWayBind(
                            ViewModel,
                            x => x.HomeViewModel.ProfileInfo.DisplayName,
                            x => x.ProfileNameTextView.Text));

            // Tapping the drawer's profile block runs the view model's profile navigation command.
            d(this.BindCommand(
                            ViewModel,
                            x => x.NavigateToProfileCommand,
                            x => x.ProfileLayout));

            // The circular header image is reloaded whenever the URL changes, with tile_blank as
            // the fallback drawable.
            d(this.WhenAnyValue(x => x.ViewModel.HomeViewModel.ProfileInfo.ImageUrl)
                     .Subscribe((url) =>
                     {
                         ProfileImageView.LoadMediumCircularImageWithPrimaryBorder(url, Resource.Drawable.tile_blank);
                     }));

            // WhereTrue passes on only true values, so setting the flag back to false does nothing
            // here.
            d(this.WhenAnyValue(x => x.ViewModel.ShouldCloseDrawer)
                     .WhereTrue()
                     .Subscribe((close) =>
                     {
                         DrawerLayout.CloseDrawer(GravityCompat.Start);
                     }));

            // Any change of the cleared flag, true or false, refreshes the totals.
            d(this.WhenAnyValue(x => x.ViewModel.NotificationsViewModel.AreNotiticationsCleared)
                    .Subscribe(cleared =>
                    {
                        RefreshTotals(false);
                    }));
        }

        private void SetEventHandler()
        {
            Footer.OnClick(() =>
            {
                // Tag is read on each click; AddItemsToDrawer stores the Home side-menu value in
                // it, so a footer tap follows the same path as choosing Home in the drawer.
                OnDrawerItemSelected((int)Footer.Tag);
            });
        }

        private void OnViewStateChanged(MainScreenViewState viewState)
        {
            // The view model is told first, before the toolbar title it exposes is read below.
            ViewModel.HandleViewStateChanged(viewState);

            this.HideSoftKeyboard();

            // No page-view event is logged while IsResuming is true; Search has no case, so it is
            // never logged.
            if (!IsResuming)
            {
                switch (viewState)
                {
                    case MainScreenViewState.Home:
                        Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedHomePage);
                        break;

                    case MainScreenViewState.Feed:
                        Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedNewsfeedPage);
                        break;

                    case MainScreenViewState.Messages:
                        Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedMessagesPage);
                        break;
                        
                    case MainScreenViewState.Notifications:
                        Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedNotificationsPage);
                        break;
                        
                    case MainScreenViewState.Explore:
                        Environment.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedExplorePage);
                        break;
                }
            }

            // The enum value is the pager index, the same mapping GetFragment uses; true animates
            // the move.
            ViewPager.SetCurrentItem((int)viewState, true);

            if (viewState == MainScreenViewState.Search)
            {
                SetBackButtonToToolbarLeft();
            }
            else
            {
                SetHamburgerMenuIconToToolbarLeft();
            }

            if (viewState == MainScreenViewState.Home && ViewModel.ToolBarTitle.Split(',').Length == 2)
            {
                // A Home title "first,second" is shown with the second part in bold; any other
                // title is shown as the other tabs' are.
                var homePageToolbarTitles = ViewModel.ToolBarTitle.Split(',');

                if (homePageToolbarTitles.Length == 2)
                {
                    // Example: "Welcome,Student" becomes "Welcome,<strong>Student</strong>". The
                    // comma stays in the text, and legacy HTML parsing turns the tag into bold.
                    string titleOnTwoLines = homePageToolbarTitles[0] + ",<strong>" + homePageToolbarTitles[1] + "</strong>";
                    ToolbarTitle.TextFormatted = Html.FromHtml(titleOnTwoLines, FromHtmlOptions.ModeLegacy);
                    ToolbarTitle.Gravity = Android.Views.GravityFlags.Left | GravityFlags.CenterVertical;
                    ToolbarTitle.SetHomeToolbarTitleStyle(this);
                }
            }
            else
            {
                // Every other tab, and a Home title without exactly one comma, is shown as plain
                // centred text.
                ToolbarTitle.Text = ViewModel.ToolBarTitle;
                ToolbarTitle.Gravity = GravityFlags.Center;
                ToolbarTitle.SetDefaultToolbarTitleStyle(this);
            }

            // Sets/updates the 'Heading' attribute for ToolbarTitle so that TalkBack users can easily navigate to it
            if ((int)Build.VERSION.SdkInt >= 28)
            { // VERSION_CODES.P = 28
                ToolbarTitle.AccessibilityHeading = true;
            }

            // The right-hand toolbar buttons are rebuilt from scratch on each state change.
            UpdateToolbarRightIcons(viewState);

            // Post on main thread to avoid IllegalStateException due to :
            // FragmentManager is already executing transactions
            RunOnUiThread(RefreshCurrentFragmentIfPending);
        }

        private void RefreshCurrentFragmentIfPending()
        {
            // Search and any other value fall to default and do nothing; the null checks skip tabs
            // whose fragment has not been built.
            switch (ViewModel.ViewState)
            {
                case MainScreenViewState.Home:
                    _homeFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.Feed:
                    _feedFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.Messages:
                    _messagesFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.Notifications:
                    _notificationsFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.Explore:
                    _exploreFragment?.RefreshIfPending();
                    break;
                default:
                    break;
            }
        }

        private void UpdateToolbarRightIcons(MainScreenViewState viewState)
        {
            // Old buttons and their command bindings are both dropped first, so no button from the
            // previous tab keeps a live binding.
            ToolbarRightContainer.RemoveAllViews();
            DisposeToolBarBindings();

            switch (viewState)
            {
                case MainScreenViewState.Home:
                    AddSearchIconInToolbar();

                    var bindingHome = this.BindCommand(ViewModel,
                                             x => x.NavigateToSearch,
                                             x => x.ToolBarRightButton1);

                    ToolBarBindings.Add(bindingHome);
                    break;
                case MainScreenViewState.Feed:
                    // Feed shows search only for roles allowed to search; otherwise the right side
                    // of the toolbar stays empty.
                    if (UserRoleHelper.CanSearch)
                    {
                        AddSearchIconInToolbar();

                        var binding = this.BindCommand(ViewModel,
                                                 x => x.NavigateToSearch,
                                                 x => x.ToolBarRightButton1);

                        ToolBarBindings.Add(binding);
                    }
                    break;
                case MainScreenViewState.Notifications:
                    // Notifications gets two buttons: a delete button whose visibility follows
                    // IsClearNotificationsButtonVisible, and a more button for the global mute
                    // settings.
                    ToolBarRightButton1 = AddRightToolBarButton().SetDeleteIcon();
                    ToolBarRightButton1.ContentDescription = AppResources.ClearNotificationsButton;

                    var clearButtonBinding = this.BindCommand(ViewModel,
                                            x => x.NotificationsViewModel.ClearNotificationsCommand,
                                            x => x.ToolBarRightButton1);

                    ToolBarBindings.Add(clearButtonBinding);

                    // ToVisibility turns the bool into a view visibility each time the flag
                    // changes.
                    var visibleBinding = this.OneWayBind(
                            ViewModel,
                            x => x.NotificationsViewModel.IsClearNotificationsButtonVisible,
                            x => x.ToolBarRightButton1.Visibility,
                            (visible) => visible.ToVisibility());

                    ToolBarBindings.Add(visibleBinding);

                    ToolBarRightButton2 = AddRightToolBarButton().SetMoreIcon();
                    ToolBarRightButton2.ContentDescription = AppResources.EditMuteSettings;

                    var editoptionbinding = this.BindCommand(ViewModel,
                                             x => x.NotificationsViewModel.EditGlobalMuteSettingsCommand,
                                             x => x.ToolBarRightButton2);

                    ToolBarBindings.Add(editoptionbinding);

                    break;
                case MainScreenViewState.Explore:
                    AddSearchIconInToolbar();

                    // Explore binds its own view model's search command, while Home and Feed use
                    // the main view model's command.
                    var bindingExplore = this.BindCommand(ViewModel,
                                             x => x.ExploreViewModel.NavigateToSearch,
                                             x => x.ToolBarRightButton1);

                    ToolBarBindings.Add(bindingExplore);
                    break;
                // Search and any other state get no right-hand buttons.
                default:
                    break;
            }
        }

        private void AddSearchIconInToolbar()
        {
            // Replaces ToolBarRightButton1; the search bindings made after this call target the
            // new button.
            ToolBarRightButton1 = AddRightToolBarButton().SetSearchIcon();
        }

        private void AddItemsToDrawer()
        {
            try
            {
                // Cleared first, so a repeat call does not add the items twice.
                DrawerMidLayout.RemoveAllViews();

                // With no view model, the drawer is left empty.
                if (ViewModel == null)
                {
                    return;
                }

                // The menu is rebuilt from the home view model and stored on the main view model.
                ViewModel.DrawerMenuItems = DrawerMenuFactory.GetDrawerMenu(ViewModel?.HomeViewModel);

                // Only entries of type Item get a view; entries of other types are skipped.
                var topItems = ViewModel?.DrawerMenuItems.Where(x => x.NavigationMenuItemType == NavigationMenuItemType.Item)?.ToList();

                if (topItems == null)
                    return;

                foreach (var item in topItems)
                {
                    var topItem = LayoutInflater.Inflate(Resource.Layout.navigation_drawer_item, DrawerMidLayout, false);
                    var itemLayout = topItem.FindViewById<LinearLayout>(Resource.Id.layout_item);
                    // The tag holds the side-menu enum value, not the list position, and clicks
                    // send that value to the view model.
                    itemLayout.Tag = (int)item.ViewState;
                    var icon = topItem?.FindViewById<ImageView>(Resource.Id.img_item_icon);
                    topItem.FindViewById<TextView>(Resource.Id.txt_item).Text = item.Title;

                    icon.SetImageDrawable(item.Icon.GetDrawable(ApplicationContext));

                    itemLayout.OnClick(() =>
                    {
                        // The tag is read when the item is clicked.
                        OnDrawerItemSelected((int)itemLayout.Tag);
                    });


                    // Extra styles for specific drawer items
                    switch (item.ViewState)
                    {
                        case MainScreenSideMenuItem.SupportHub:
                            // Extra gap between Notifications and following drawer item
                            int dp = 30;
                            // Example: 30 dp on a screen with density 2.0 gives 60 px; the cast
                            // drops any fraction.
                            int pixels = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Resources.DisplayMetrics);
                            var layoutParams3 = topItem.LayoutParameters as ViewGroup.MarginLayoutParams;
                            layoutParams3.BottomMargin = pixels;
                            break;
                        case MainScreenSideMenuItem.Settings:
                            // Move 'switch environment' closer to the bottom
                            var layoutParams6 = topItem.LayoutParameters as LinearLayout.LayoutParams;
                            // Only Settings gets bottom gravity within the drawer's middle layout.
                            layoutParams6.Gravity = GravityFlags.Bottom;
                            break;
                    }

                    // Add item to drawer layout
                    DrawerMidLayout.AddView(topItem);
                }

                // The footer acts as a Home entry, and TalkBack announces it as closing the menu.
                Footer.Tag = (int)MainScreenSideMenuItem.Home;
                Footer.ContentDescription = AppResources.CloseMenu;
            }
            catch (Exception ex)
            {
                // A failure while building is reported to Crashes, and the drawer keeps the items
                // added before it.
                Crashes.TrackError(ex);
            }
        }

        private void SetNavigationMenuItemsFont()
        {
            var menu = NavigationView.Menu;

            // Every item of the navigation view's own menu gets the regular Open Sans typeface.
            for (int i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                ApplyFontToMenuItem(item);
            }
        }

        private void ApplyFontToMenuItem(IMenuItem menuItem)
        {
            // The font is looked up again for each menu item.
            Android.Graphics.Typeface typeface = ResourcesCompat.GetFont(BaseContext, Resource.Font.opensans_regular);
            SpannableString spannableString = new SpannableString(menuItem.TitleFormatted);
            // The span runs from 0 to the title's length, so it covers the whole title, including
            // text typed at either end.
            spannableString.SetSpan(new CustomTypefaceSpan("", typeface), 0, spannableString.Length(), SpanTypes.InclusiveInclusive);
            menuItem.SetTitle(spannableString);
        }

        private void SetListener()
        {
            // Selection and reselection each get their own listener holding the view model, so
            // tapping the current tab is also passed on.
            BottomNavigationView.SetOnNavigationItemSelectedListener(new BottomNavigationItemSelectedListener(ViewModel));
            BottomNavigationView.SetOnNavigationItemReselectedListener(new BottomNavigationItemSelectedListener(ViewModel));

            // This activity handles drawer menu taps in OnNavigationItemSelected.
            NavigationView.SetNavigationItemSelectedListener(this);
        }

        public bool OnNavigationItemSelected(IMenuItem menuItem)
        {
            // The item's Order, not its id, is used as the drawer index, so the menu's order
            // values must match what ShowDrawerMenuItem expects.
            OnDrawerItemSelected(menuItem.Order);            

            // Returning true marks the tapped item as selected in the navigation view.
            return true;
        }

        private void OnDrawerItemSelected(int drawerItemIdex)
        {
            // The drawer closes before the view model acts, for drawer items and the footer alike.
            DrawerLayout.CloseDrawer(GravityCompat.Start);
            ViewModel.ShowDrawerMenuItem(drawerItemIdex);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every options item is reported as handled, so no menu action reaches the base class.
            return true;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Only OK results are acted on; request code 0 then completes a logout.
            if (resultCode != Result.Ok)
                return;

            switch (requestCode)
            {
                case 0:// Logout
                    AppEnvironment.Current.CompleteLogout();
                    break;
            }
        }

        public override void OnBackPressed()
        {
            // Back first closes an open drawer; only when the drawer is already shut does it fall
            // through to the base handling.
            if (DrawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                this.DrawerLayout.CloseDrawer(GravityCompat.Start);
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
