using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A text view that is gone while its text is empty and visible once it has text.
    /// </summary>
    public class AutoHideTextView : TextView
    {
        public AutoHideTextView(Context context) : this(context, null)
        {
        }

        public AutoHideTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            UpdateVisibility();
            TextChanged += (sender, e) => UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            Visibility = string.IsNullOrEmpty(Text) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
