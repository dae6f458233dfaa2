using Android.Content;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// The app's pull-to-refresh container, declared in layouts by this name.
    /// </summary>
    public class MySwipeRefreshLayout : SwipeRefreshLayout
    {
        public MySwipeRefreshLayout(Context context) : base(context)
        {
        }

        public MySwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
