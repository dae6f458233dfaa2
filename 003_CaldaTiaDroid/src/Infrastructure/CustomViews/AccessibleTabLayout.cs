using Android.Content;
using Android.Util;
using Google.Android.Material.Tabs;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// The app's tab strip, declared in layouts by this name.
    /// </summary>
    public class AccessibleTabLayout : TabLayout
    {
        public AccessibleTabLayout(Context context) : base(context)
        {
        }

        public AccessibleTabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
