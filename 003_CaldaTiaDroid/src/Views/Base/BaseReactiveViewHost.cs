using Android.Content;
using Android.Views;
using ReactiveUI;

namespace CaldaTia.Droid.Views.Base
{
    /// <summary>
    /// A list row view: inflates the layout (not attached to the parent) and wires the view
    /// properties of the subclass from the layout's ids.
    /// </summary>
    public class BaseReactiveViewHost<TViewModel> : ReactiveViewHost<TViewModel> where TViewModel : class
    {
        public BaseReactiveViewHost(Context ctx, int layoutId, ViewGroup parent)
            : base(ctx, layoutId, parent, false, true)
        {
        }
    }
}
