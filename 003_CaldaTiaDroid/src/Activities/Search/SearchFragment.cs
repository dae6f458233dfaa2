using Android.OS;
using Android.Views;
using ReactiveUI.AndroidX;

namespace CaldaTia.Droid.Activities.Search
{
    /// <summary>
    /// The Search page of the main screen (MainScreenViewState.Search): it holds no view model of
    /// its own; MainViewModel's search opens the Search screen (AppPage.Search), and back leaves
    /// this state for the page shown before.
    /// </summary>
    public class SearchFragment : ReactiveFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_search, container, false);
        }
    }
}
