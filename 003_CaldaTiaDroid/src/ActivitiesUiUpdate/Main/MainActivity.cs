/*
 * Runs the app's main screen: a non-swipeable view pager of section fragments, a side drawer, a
 * bottom navigation bar and a toolbar, all driven by one MainViewModel. Taps in the bottom bar,
 * the drawer or the footer go to the view model. Changes to its ViewState then move the pager,
 * reset the toolbar title and right-hand icons, and refresh the visible fragment if that fragment
 * has a pending refresh. OnCreate must call SetContentView before any view property is read, and
 * must assign ViewModel before the listeners, drawer and bindings are set up.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.ActivitiesUiUpdate.Base;
using CaldaTia.Droid.ActivitiesUiUpdate.Notifications;
using CaldaTia.Droid.ActivitiesUiUpdate.Search;
using CaldaTia.Droid.Common;
using CaldaTia.Droid.Extensions;
using CaldaTia.Droid.Helper;
using CaldaTia.Droid.PushNotifications;
using CaldaTia.Droid.Views;
using CaldaTia.Shared.ViewModels.Main;

namespace CaldaTia.Droid.ActivitiesUiUpdate.Main
{
    [Activity(Label = "Campusly", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FeedActivityBase<MainViewModel>,
        NavigationView.IOnNavigationItemSelectedListener
    {
        /// <summary>
        /// Each field is set only when GetFragment creates that fragment and is null before then,
        /// which is why RefreshCurrentFragmentIfPending reaches them through null-conditional
        /// calls.
        /// </summary>
        private MessagesFragment _messagesFragment;
        private NotificationsFragment _notificationsFragment;
        private ExploreFragment _exploreFragment;
        private FeedFragment _feedFragment;
        private HomeFragment _homeFragment;

        public ViewPagerAdapter Adapter { get; set; }
        /// <summary>
        /// These properties call FindViewById on every read instead of caching, so they return
        /// views only after SetContentView has run in OnCreate.
        /// </summary>
        private NonSwipeableViewPager ViewPager => FindViewById<NonSwipeableViewPager>(Resource.Id.container);
        private LinearLayout DrawerMidLayout => FindViewById<LinearLayout>(Resource.Id.drawerMidLayout);
        private NavigationView NavigationView => FindViewById<NavigationView>(Resource.Id.nav_view);
        private LinearLayout Footer => FindViewById<LinearLayout>(Resource.Id.footerLayout);

        /// <summary>
        /// The profile views are looked up inside the navigation view's first header (index 0),
        /// while HeaderImageView is looked up on the activity's own layout.
        /// </summary>
        private View HeaderView => NavigationView.GetHeaderView(0);
        private ImageView HeaderImageView => FindViewById<ImageView>(Resource.Id.Toolbar_image);
        private LinearLayout ProfileLayout => HeaderView.FindViewById<LinearLayout>(Resource.Id.drower_user_layout);
        private ImageView ProfileImageView => HeaderView.FindViewById<ImageView>(Resource.Id.nav_headerImageView);
        private TextView ProfileNameTextView => HeaderView.FindViewById<TextView>(Resource.Id.drower_userNameTV);

        public const string MainActivityStartViewStateKey = "MainActivityStartViewState";

        /// <summary>
        /// Coming back to the activity gives the visible fragment a chance to run a refresh that
        /// was deferred while it was hidden.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            RefreshCurrentFragmentIfPending();
        }

        /// <summary>
        /// Registration with push notifications is started on every start; because the method is
        /// async void, the lifecycle continues once the await yields, without waiting for
        /// registration to finish.
        /// </summary>
        protected override async void OnStart()
        {
            base.OnStart();
            await PushNotifications.Notifications.Register(this);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // command names the step about to run; any exception is rethrown with that text as its
            // message. For example, if the ViewModelLocator is missing, the failure at the
            // assignment below carries "Environment.ViewModelLocator is null: True".
            var command = "base.OnCreat";
            try
            {
                base.OnCreate(savedInstanceState);
                // The interpolated null check is evaluated and stored before the next statement
                // dereferences the same reference, so the message records the state at the moment
                // of failure.
                command = $"Environment is null: {Environment == null}";
                Environment.PrintAppElapsedTime("MainActivity 1");
                command = $"Calling SetContentView()";
                SetContentView(Resource.Layout.activity_main);
                command = $"Environment.ViewModelLocator is null: {Environment.ViewModelLocator == null}";
                // The view model must be in place before SetListener, which passes it to the
                // bottom navigation listeners, and before AddItemsToDrawer, which reads
                // HomeViewModel.
                ViewModel = Environment.ViewModelLocator.MainViewModel;
                command = $"Calling SetListener()";
                SetListener();
                command = $"Calling AddItemsToDrawer()";
                AddItemsToDrawer();
                command = $"ViewModel is null: {ViewModel == null}; HomeViewModel is null: {ViewModel.HomeViewModel == null}; ";
                // The drawer depends on home data, so it is rebuilt whenever the home load command
                // produces a result; AddItemsToDrawer clears the layout first, so rebuilding never
                // duplicates entries.
                ViewModel.HomeViewModel.LoadCommand.Subscribe(x =>
                    AddItemsToDrawer());
                command = $"Calling SetNavigationMenuItemsFont()";
                SetNavigationMenuItemsFont();
                command = $"BottomNavigationView is null: {BottomNavigationView == null}";
                BottomNavigationView.DisableShiftMode(this);
                command = $"ViewPager is null: {ViewPager == null}";
                ViewPager.Adapter = Adapter = new ViewPagerAdapter(this, SupportFragmentManager);
                // A limit equal to the page count makes the pager keep every page it has created
                // instead of destroying off-screen ones, so the stored fragment references stay
                // attached.
                ViewPager.OffscreenPageLimit = Adapter.Count;
                ViewPager.PageSelected += (s, e) =>
                    RefreshTotals();
                // WhenActivated calls SetBindings on activation and disposes each subscription
                // handed to d when the activity is deactivated.
                this.WhenActivated(SetBindings);
                command = $"Calling SetEventHandler()";
                SetEventHandler();
                command = $"ViewModel is null: {ViewModel == null}";
                // The launching Intent is wrapped so the view model can restore whatever
                // navigation state it was started with.
                ViewModel.RestoreNavigationParameter(new NavigationParameterStore(Intent));
                Environment.PrintAppElapsedTime("MainActivity 2");

                // The message for the tinting step gathers three checks, because the two
                // statements below use both the colour settings and two header views.
                command = $"IocCommon.Settings.ColorSettings.TorrarelColor1 is null: {IocCommon.Settings?.ColorSettings?.TorrarelColor1 == null}";
                command += $"\nProfileLayout is null: {ProfileLayout == null}, Background is null: {ProfileLayout?.Background == null}";
                command += $"\nHeaderImageView is null: {HeaderImageView == null}";
                // Both the drawer profile background and the toolbar image are tinted with the
                // first configured colour using Overlay blending.
                ProfileLayout?.Background.SetColorFilter(new Android.Graphics.PorterDuffColorFilter(ColorSettings.TorrarelColor1.ToColor(), Android.Graphics.PorterDuff.Mode.Overlay));
                HeaderImageView?.SetColorFilter(new Android.Graphics.PorterDuffColorFilter(ColorSettings.TorrarelColor1.ToColor(), Android.Graphics.PorterDuff.Mode.Overlay));
            }
            catch (System.Exception innerException)
            {
                // The original exception stays attached as the inner exception, so its stack trace
                // is kept alongside the step description.
                throw new System.Exception(command, innerException);
            }
        }

        /// <summary>
        /// The pager position is cast directly to MainScreenViewState, so page index and enum value
        /// must match; OnViewStateChanged relies on the same mapping when it converts a state back
        /// to a page. Each call creates a new fragment and stores it in its field, except
        /// SearchFragment, which is not kept. A position with no matching case returns null.
        /// </summary>
        public Android.Support.V4.App.Fragment GetFragment(int position)
        {
            var mainScreenViewState = (MainScreenViewState)position;
            Dbg.Write($"Creating fragment for {mainScreenViewState}");

            Android.Support.V4.App.Fragment fragment = null;

            switch (mainScreenViewState)
            {
                case MainScreenViewState.HomeView:
                    fragment = _homeFragment = new HomeFragment(ViewModel.HomeViewModel);
                    break;
                case MainScreenViewState.Feeds:
                    fragment = _feedFragment = new FeedFragment(ViewModel.FeedViewModel);
                    break;
                case MainScreenViewState.ExploreView:
                    fragment = _exploreFragment = new ExploreFragment(ViewModel.ExploreViewModel);
                    break;
                case MainScreenViewState.NotificationsView:
                    fragment = _notificationsFragment = new NotificationsFragment(ViewModel.NotificationsViewModel);
                    break;
                case MainScreenViewState.MessagesView:
                    fragment = _messagesFragment = new MessagesFragment(ViewModel.MessagesViewModel);
                    break;
                case MainScreenViewState.TextSearchView:
                    fragment = new SearchFragment();
                    break;
            }

            return fragment;
        }

        private void SetBindings(Action<IDisposable> d)
        {
            // ViewState is the single source of navigation: every change, including the initial
            // value, runs OnViewStateChanged.
            d(this.WhenAnyValue(x => x.ViewModel.ViewState)
                .Subscribe(OnViewStateChanged));

            d(this.OneWayBind(ViewModel,
                    x => x.HomeViewModel.ProfileInfo.DisplayName,
                    x => x.ProfileNameTextView.Text));

            d(this.BindCommand(ViewModel,
                x => x.NavigateToProfileCommand,
                x => x.ProfileLayout));

            // The drawer avatar is reloaded whenever the profile image URL changes, and the
            // default user drawable serves as the placeholder.
            d(this.WhenAnyValue(x => x.ViewModel.HomeViewModel.ProfileInfo.ImageUrl)
                .Subscribe(url => ProfileImageView.LoadMediumCircularImageWithPrimaryBorder(url, Resource.Drawable.ic_default_user_new)));


            // WhereTrue lets only true values through, so setting ShouldCloseDrawer to false never
            // opens or closes anything.
            d(this.WhenAnyValue(x => x.ViewModel.ShouldCloseDrawer)
                .WhereTrue()
                .Subscribe(close => DrawerLayout.CloseDrawer(GravityCompat.Start)));


            // Totals are refreshed on every change of the cleared flag, whether it becomes true or
            // false.
            d(this.WhenAnyValue(x => x.ViewModel.NotificationsViewModel.AreNotiticationsCleared)
                .Subscribe(cleared =>
                    {
                        RefreshTotals();
                    }
                ));
        }

        private void SetEventHandler()
        {
            // The footer's Tag is read when it is clicked, not when the handler is attached;
            // AddItemsToDrawer sets it to the support menu item.
            Footer.OnClick(() => OnDrawerItemSelected((int) Footer.Tag));
        }

        /// <summary>
        /// The view model handles the new state first. The keyboard is hidden, the pager scrolls
        /// smoothly to the matching page, and the title is read only after the view model has
        /// processed the change. The pending-refresh check runs last, on the UI thread, whichever
        /// thread delivered the state change.
        /// </summary>
        private void OnViewStateChanged(MainScreenViewState viewState)
        {
            ViewModel.HandleViewStateChanged(viewState);

            KeyboardHelper.HideSoftKeyboard(this);

            if (viewState == MainScreenViewState.Feeds)
            {
                Analytics.TrackEvent("Newsfeed Viewed");
            }

            ViewPager.SetCurrentItem((int) viewState, true);
            SetHamburgerMenuIconToToolbarLeft();
            ToolbarTitle.Text = ViewModel.ToolBarTitle;
            UpdateToolbarRightIcons(viewState);
            RunOnUiThread(() => RefreshCurrentFragmentIfPending());
        }

        /// <summary>
        /// Only the five stored section fragments can be refreshed; TextSearchView and any other
        /// state do nothing here.
        /// </summary>
        private void RefreshCurrentFragmentIfPending()
        {
            switch (ViewModel.ViewState)
            {
                case MainScreenViewState.HomeView:
                    _homeFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.Feeds:
                    _feedFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.MessagesView:
                    _messagesFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.NotificationsView:
                    _notificationsFragment?.RefreshIfPending();
                    break;
                case MainScreenViewState.ExploreView:
                    _exploreFragment?.RefreshIfPending();
                    break;
            }
        }

        /// <summary>
        /// Old buttons are removed and their command bindings disposed before new ones are added,
        /// so previous bindings do not stay attached to buttons that are no longer shown. States
        /// without a case end up with no right-hand icons.
        /// </summary>
        private void UpdateToolbarRightIcons(MainScreenViewState viewState)
        {
            ToolbarRightContainer.RemoveAllViews();
            DisposeToolBarBindings();

            switch (viewState)
            {
                case MainScreenViewState.HomeView:
                    AddSearchIconInToolbar();
                    // AddSearchIconInToolbar has just assigned ToolBarRightButton1, so the binding
                    // targets the new search button.
                    ToolBarBindings.Add(this.BindCommand(ViewModel, x => x.NavigateToSearch, x => x.ToolBarRightButton1));

                    // The support button is added only when a support desk is available and always
                    // takes the second slot.
                    if (HomeViewModel.IsSupportDeskAvailable())
                    {
                        ToolBarRightButton2 = AddRightToolBarButton().SetSupportIcon();
                        ToolBarBindings.Add(this.BindCommand(ViewModel, x => x.NavigateToHelp, x => x.ToolBarRightButton2));
                    }
                    break;
                case MainScreenViewState.Feeds:

                    // On the feed, search appears only for users whose role allows searching.
                    if (UserRoleHelper.CanSearch)
                    {
                        AddSearchIconInToolbar();
                        ToolBarBindings.Add(this.BindCommand(ViewModel, x => x.NavigateToSearch, x => x.ToolBarRightButton1));
                    }

                    break;
                case MainScreenViewState.NotificationsView:

                    ToolBarRightButton1 = AddRightToolBarButton().SetDeleteIcon();
                    ToolBarBindings.Add(this.BindCommand(ViewModel,
                        x => x.NotificationsViewModel.ClearNotificationsCommand, x => x.ToolBarRightButton1));

                    // The delete button's visibility follows the view model, so it stays hidden
                    // while there is nothing to clear.
                    ToolBarBindings.Add(this.OneWayBind(ViewModel,
                        x => x.NotificationsViewModel.IsClearNotificationsButtonVisible,
                        x => x.ToolBarRightButton1.Visibility, visible => visible.ToVisibility()));

                    ToolBarRightButton2 = AddRightToolBarButton().SetMoreIcon();
                    ToolBarBindings.Add(this.BindCommand(ViewModel, x => x.NotificationsViewModel.EditGlobalMuteSettingsCommand, x => x.ToolBarRightButton2));

                    break;
            }
        }

        private void AddSearchIconInToolbar()
        {
            ToolBarRightButton1 = AddRightToolBarButton().SetSearchIcon();
        }

        /// <summary>
        /// The drawer is rebuilt from scratch each time: the layout is cleared, the menu is
        /// regenerated from home data and stored on the view model, and only entries of type
        /// MenuItem become views.
        /// </summary>
        private void AddItemsToDrawer()
        {
            DrawerMidLayout.RemoveAllViews();

            ViewModel.DrawerMenuItems = DrawerMenuFactory.GetDrawerMenu(ViewModel.HomeViewModel);

            foreach (var menuItem in ViewModel.DrawerMenuItems.Where(x => x.NavigationMenuItemType == NavigationMenuItemType.MenuItem).ToList())
            {
                // Inflating with attachToRoot set to false still gives the view LinearLayout
                // parameters from the parent, which makes the casts below valid; the view is added
                // manually at the end of the loop.
                var itemView = LayoutInflater.Inflate(Resource.Layout.drower_content_layout, DrawerMidLayout, false);
                var itemLayout = itemView.FindViewById<LinearLayout>(Resource.Id.itemLayout);
                // The tag stores the item's view state as an int, and the click handler reads it
                // back to tell the view model which entry was chosen.
                itemLayout.Tag = (int) menuItem.ViewState;

                var menuImage = itemView.FindViewById<ImageView>(Resource.Id.drowerIconsImageView);
                var textView = itemView.FindViewById<TextView>(Resource.Id.drawerText);

                textView.Text = menuItem.Title;
                menuImage.SetImageDrawable(menuItem.Icon.GetDrawable(ApplicationContext));

                itemLayout.OnClick(() => OnDrawerItemSelected((int) itemLayout.Tag));

                switch (menuItem.ViewState)
                {
                    case MainScreenSideMenuItem.SettingsMenuItem:
                        var dpValue = 30;
                        // Settings gets a 30 dp bottom margin converted to pixels for the current
                        // screen density, for example 60 px at density 2.0.
                        var px = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue, Resources.DisplayMetrics);

                        ((LinearLayout.LayoutParams) itemView.LayoutParameters).BottomMargin = px;
                        break;
                    case MainScreenSideMenuItem.LogoutMenuItem:
                        ((LinearLayout.LayoutParams) itemView.LayoutParameters).Gravity = GravityFlags.Bottom;
                        break;
                }

                DrawerMidLayout.AddView(itemView);
            }

            Footer.Tag = (int) MainScreenSideMenuItem.SupportMenuItem;
        }

        private void SetNavigationMenuItemsFont()
        {
            var menu = NavigationView.Menu;

            // The font is applied to every item in the navigation view's own menu, separately from
            // the inflated drawer entries.
            for (var i = 0; i < menu.Size(); i++)
            {
                var menuItem = menu.GetItem(i);
                ApplyFontToMenuItem(menuItem);
            }
        }

        private void ApplyFontToMenuItem(IMenuItem menuItem)
        {
            // The font is loaded again for each item, and the span covers the whole title from 0
            // to its length.
            var tf = Android.Support.V4.Content.Res.ResourcesCompat.GetFont(BaseContext, Resource.Font.medium_font);
            var spannableString = new SpannableString(menuItem.TitleFormatted);
            // ExclusiveExclusive keeps the typeface from spreading to text inserted at either end
            // of the span.
            spannableString.SetSpan(new CustomTypefaceSpan("", tf), 0, spannableString.Length(), SpanTypes.ExclusiveExclusive);
            menuItem.SetTitle(spannableString);
        }

        private void SetListener()
        {
            // Selecting and reselecting a bottom item are handled by separate listener instances,
            // both bound to the same view model.
            BottomNavigationView.SetOnNavigationItemSelectedListener(
                new BottomNavigationItemSelectedListener(ViewModel));
            BottomNavigationView.SetOnNavigationItemReselectedListener(
                new BottomNavigationItemSelectedListener(ViewModel));

            NavigationView.SetNavigationItemSelectedListener(this);
        }

        /// <summary>
        /// The item's Order value is used as the drawer index instead of its id, and returning true
        /// marks the item as selected.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem menuItem)
        {
            OnDrawerItemSelected(menuItem.Order);
            return true;
        }

        private void OnDrawerItemSelected(int drawerItemIdex)
        {
            // The drawer is closed before the view model acts on the chosen index.
            DrawerLayout.CloseDrawer(GravityCompat.Start);
            ViewModel.ShowDrawerMenuItem(drawerItemIdex);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every options item is reported as handled and base is not called, so no default
            // handling runs.
            return true;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Cancelled or failed results are ignored; only an OK result with request code 0
            // completes logout.
            if (resultCode != Result.Ok)
            {
                return;
            }

            if (requestCode == 0)
            {
                AppEnvironment.Current.CompleteLogout();
            }
        }

        public override void OnBackPressed()
        {
            // Back first closes an open drawer and only leaves the screen through the base
            // handling when the drawer is already closed.
            if (DrawerLayout.IsDrawerOpen(GravityCompat.Start))
                DrawerLayout.CloseDrawer(GravityCompat.Start);
            else
                base.OnBackPressed();
        }
    }
}
