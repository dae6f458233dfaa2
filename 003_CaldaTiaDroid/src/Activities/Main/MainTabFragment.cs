using CaldaTia.Droid.Activities.Base;

namespace CaldaTia.Droid.Activities.Main
{
    /// <summary>
    /// A page of the main screen over its part of MainViewModel. Its data is loaded when the page
    /// is first shown (MainActivity calls RefreshIfPending for the visible page only), and again
    /// when it is shown after the screen was left (paused).
    /// </summary>
    public abstract class MainTabFragment<TViewModel> : AppReactiveFragmentBase<TViewModel>
        where TViewModel : class
    {
        private bool _refreshPending = true;

        protected MainTabFragment(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>Loads the page's data if it has not been loaded since the page was created or last left.</summary>
        public void RefreshIfPending()
        {
            if (!_refreshPending || ViewModel == null)
                return;

            _refreshPending = false;
            Refresh();
        }

        /// <summary>Loads the page's data.</summary>
        protected abstract void Refresh();

        public override void OnPause()
        {
            base.OnPause();
            _refreshPending = true;
        }
    }
}
