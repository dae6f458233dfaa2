using System;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using CaldaTia.Core.ViewModels.Main;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// A tap on a bottom tab of the main screen: the tab's position (its menu order, the order of
    /// MainScreenViewState) becomes the view model's BottomMenuSelectedIndex, which switches the
    /// screen's state. A tap on the current tab brings its page back when another state (Search)
    /// covers it.
    /// </summary>
    public class BottomNavigationItemSelectedListener : Java.Lang.Object,
        BottomNavigationView.IOnNavigationItemSelectedListener,
        BottomNavigationView.IOnNavigationItemReselectedListener
    {
        private readonly MainViewModel _viewModel;

        public BottomNavigationItemSelectedListener(MainViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            _viewModel.BottomMenuSelectedIndex = item.Order;
            return true;
        }

        public void OnNavigationItemReselected(IMenuItem item)
        {
            _viewModel.BottomMenuSelectedIndex = item.Order;
            if (_viewModel.ViewState != (MainScreenViewState)item.Order)
                _viewModel.ViewState = (MainScreenViewState)item.Order;
        }
    }
}
