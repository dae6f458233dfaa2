using ReactiveUI.AndroidX;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Activities.Base
{
    /// <summary>
    /// Base of the app's fragments: a reactive fragment over a view model, which its screen
    /// hands it.
    /// </summary>
    public abstract class AppReactiveFragmentBase<TViewModel> : ReactiveFragment<TViewModel>
        where TViewModel : class
    {
        protected AppEnvironment Environment => AppEnvironment.Current;
    }
}
