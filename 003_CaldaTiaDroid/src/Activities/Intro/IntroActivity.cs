using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Intro
{
    /// <summary>
    /// The signed-out start (AppPage.IntroScreen): the institution's public news feed, and bottom
    /// tabs as the view model gives them: the feed, the prospectus (opened in the browser) and
    /// Account (the institutions and sign-in).
    /// </summary>
    [Activity(Label = "Student Hub", ScreenOrientation = ScreenOrientation.Portrait)]
    public class IntroActivity : FeedActivityBase<AnonymousViewModel>
    {
        private FeedFragment _feedFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.intro);
            ViewModel = new AnonymousViewModel();

            this.WhenAnyValue(x => x.ViewModel.ToolBarTitle).Subscribe(title => Title = title);
            this.WhenAnyValue(x => x.ViewModel.IsToolbarVisible).Subscribe(visible => Toolbar.Visibility = visible.ToVisibility());
            BottomNavigationView.NavigationItemSelected += (s, e) =>
            {
                ViewModel.BottomMenuSelectedIndex = e.Item.Order;
                // A tab the view model does not stay on (the prospectus opens in the browser) hands
                // the selection back to the view model's tab once this tap is done.
                if (ViewModel.BottomMenuSelectedIndex != e.Item.Order)
                    new Handler(Looper.MainLooper).Post(() => BottomMenuSelectedIndex = ViewModel.BottomMenuSelectedIndex);
            };

            _feedFragment = new FeedFragment(ViewModel.FeedViewModel);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.intro_content, _feedFragment).CommitNow();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Back from the institutions (the Account tab) is back to the feed, as the view
            // model's GoBack does for the Account state.
            if (ViewModel.ViewState == AnonymousViewState.Account)
                ViewModel.BottomMenuSelectedIndex = 0;
            _feedFragment.RefreshIfPending();
        }
    }
}
