using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace CaldaTia.Droid.Infrastructure.Listeners
{
    /// <summary>
    /// A vertical list layout without predictive item animations (which fail when the list is
    /// replaced while it animates).
    /// </summary>
    public class LinearLayoutManagerWithoutPredictiveItemAnimation : LinearLayoutManager
    {
        public LinearLayoutManagerWithoutPredictiveItemAnimation(Context context) : base(context)
        {
        }

        public override bool SupportsPredictiveItemAnimations() => false;
    }
}
