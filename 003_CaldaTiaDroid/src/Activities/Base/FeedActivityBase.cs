using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.Core.View;
using ReactiveUI;
using Google.Android.Material.BottomNavigation;
using ZalvoVik.Domain.MobileApp.Notifications;
using CaldaTia.Core.Helper;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Droid.Infrastructure.Interfaces;
using DrawerLayout = AndroidX.DrawerLayout.Widget.DrawerLayout;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// The main screen's frame: a side drawer (DrawerLayout), a toolbar whose left icon opens the
    /// drawer or goes back, and the bottom tabs (BottomNavigationView) built from the view
    /// model's BottomTabs, with unread-count badges on the Messages and Notifications tabs. The
    /// tabs, the drawer lock and the bottom bar follow the view model (BottomMenuSelectedIndex,
    /// IsDrawerLayoutLocked, ShowBottomMenu).
    /// </summary>
    public abstract class FeedActivityBase<TViewModel> : AppCompatActivityBase<TViewModel>, IHandleNotificationTotals
        where TViewModel : ViewModelBase
    {
        /// <summary>Bottom tab positions of the badges (the order of ViewModelBase.BottomTabs).</summary>
        private const int MessagesTabIndex = 2;
        private const int NotificationsTabIndex = 3;

        /// <summary>Totals fetched less than this long ago are reused when a rate-limited value is asked for.</summary>
        private static readonly TimeSpan TotalsRateLimit = TimeSpan.FromSeconds(30);

        private static NotificationTotal _lastTotals;
        private static DateTime _lastTotalsFetched = DateTime.MinValue;

        private bool _toolbarLeftOpensDrawer;

        public DrawerLayout DrawerLayout => FindViewById(Resource.Id.DrawerLayout) as DrawerLayout;

        public BottomNavigationView BottomNavigationView => FindViewById(Resource.Id.BottomNavigationView) as BottomNavigationView;

        /// <summary>Bindings of the toolbar's right buttons, dropped when the buttons are replaced.</summary>
        public CompositeDisposable ToolBarBindings { get; } = new CompositeDisposable();

        /// <summary>True while OnResume runs (the bindings then replay the current state).</summary>
        public bool IsResuming { get; private set; }

        /// <summary>Selects the bottom tab at this position (as a tap on it would).</summary>
        public int BottomMenuSelectedIndex
        {
            set
            {
                var bottomNavigationView = BottomNavigationView;
                if (bottomNavigationView == null || value < 0 || value >= bottomNavigationView.Menu.Size())
                    return;

                var item = bottomNavigationView.Menu.GetItem(value);
                if (bottomNavigationView.SelectedItemId != item.ItemId)
                    bottomNavigationView.SelectedItemId = item.ItemId;
            }
        }

        protected override bool ToolbarTitleFollowsViewModel => false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model is set by the screen after its layout; the frame follows it from then.
            this.WhenAnyValue(x => x.ViewModel)
                .WhereNotNull()
                .Subscribe(OnViewModelSet);
        }

        public override void SetContentView(int layoutResID)
        {
            base.SetContentView(layoutResID);
            SetUpToolbar();
        }

        private void OnViewModelSet(TViewModel viewModel)
        {
            BuildBottomMenu(viewModel);

            this.WhenAnyValue(x => x.ViewModel.BottomMenuSelectedIndex)
                .Subscribe(index => BottomMenuSelectedIndex = index);

            this.WhenAnyValue(x => x.ViewModel.ShowBottomMenu)
                .Subscribe(show =>
                {
                    if (BottomNavigationView != null)
                        BottomNavigationView.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
                });

            this.WhenAnyValue(x => x.ViewModel.IsDrawerLayoutLocked)
                .Subscribe(locked => DrawerLayout?.SetDrawerLockMode(locked ? DrawerLayout.LockModeLockedClosed : DrawerLayout.LockModeUnlocked));
        }

        /// <summary>One bottom tab per ViewModelBase.BottomTabs entry, its icon the drawable of that name.</summary>
        private void BuildBottomMenu(TViewModel viewModel)
        {
            var bottomNavigationView = BottomNavigationView;
            if (bottomNavigationView == null)
                return;

            var menu = bottomNavigationView.Menu;
            menu.Clear();
            var tabs = viewModel.BottomTabs;
            for (int i = 0; i < tabs.Count && i < bottomNavigationView.MaxItemCount; i++)
            {
                var item = menu.Add(0, i + 1, i, tabs[i].Title);
                var icon = Resources.GetIdentifier(tabs[i].Icon, "drawable", PackageName);
                if (icon != 0)
                    item.SetIcon(icon);
            }
        }

        protected override void OnResume()
        {
            IsResuming = true;
            try
            {
                base.OnResume();
            }
            finally
            {
                IsResuming = false;
            }
        }

        protected override void OnToolbarNavigationClick(object sender, Toolbar.NavigationClickEventArgs e)
        {
            if (_toolbarLeftOpensDrawer)
                DrawerLayout?.OpenDrawer(GravityCompat.Start);
            else
                base.OnToolbarNavigationClick(sender, e);
        }

        public override void SetBackButtonToToolbarLeft()
        {
            _toolbarLeftOpensDrawer = false;
            base.SetBackButtonToToolbarLeft();
        }

        /// <summary>The toolbar's left icon becomes the menu icon, which opens the side drawer.</summary>
        public void SetHamburgerMenuIconToToolbarLeft()
        {
            _toolbarLeftOpensDrawer = true;
            var toolbar = Toolbar;
            if (toolbar == null)
                return;

            toolbar.SetNavigationIcon(Resource.Drawable.ic_toolbar_menu);
        }

        public void DisposeToolBarBindings()
        {
            ToolBarBindings.Clear();
            ToolBarRightButton1 = null;
            ToolBarRightButton2 = null;
        }

        public void HideSoftKeyboard()
        {
            var focus = CurrentFocus;
            if (GetSystemService(InputMethodService) is InputMethodManager inputMethodManager)
                inputMethodManager.HideSoftInputFromWindow(focus?.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>Fetches the unread totals and shows them on the tabs.</summary>
        public async Task RefreshTotals(bool useRateLimitedValue = false)
        {
            try
            {
                NotificationTotal totals;
                if (useRateLimitedValue && _lastTotals != null && DateTime.UtcNow - _lastTotalsFetched < TotalsRateLimit)
                {
                    totals = _lastTotals;
                }
                else
                {
                    totals = await Environment.TorrarelApi.GetNotificationTotals();
                    _lastTotalsFetched = DateTime.UtcNow;
                }

                if (totals != null)
                    RunOnUiThread(() => UpdateTotals(totals));
            }
            catch (Exception ex)
            {
                Dbg.BreakAndLog(ex);
            }
        }

        /// <summary>Keeps the totals; with refresh the tab badges show them (a zero count hides its badge).</summary>
        public void UpdateTotals(NotificationTotal totals, bool refresh = true)
        {
            _lastTotals = totals;
            if (!refresh || totals == null)
                return;

            SetBadge(MessagesTabIndex, totals.Messages);
            SetBadge(NotificationsTabIndex, totals.Notifications);
        }

        private void SetBadge(int tabIndex, int count)
        {
            var bottomNavigationView = BottomNavigationView;
            if (bottomNavigationView == null || tabIndex >= bottomNavigationView.Menu.Size())
                return;

            var itemId = bottomNavigationView.Menu.GetItem(tabIndex).ItemId;
            if (count > 0)
            {
                var badge = bottomNavigationView.GetOrCreateBadge(itemId);
                badge.Number = count;
                badge.SetVisible(true);
            }
            else
            {
                bottomNavigationView.RemoveBadge(itemId);
            }
        }
    }
}
