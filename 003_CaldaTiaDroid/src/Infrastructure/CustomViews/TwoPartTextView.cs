/*
 * Creates its two text views in code and places them in a horizontal row, exposing both so callers
 * set the label and value text and styling directly.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A label and a value side by side on one line.
    /// </summary>
    public class TwoPartTextView : LinearLayout
    {
        public TextView LeftText { get; }
        public TextView RightText { get; }

        public TwoPartTextView(Context context) : this(context, null)
        {
        }

        public TwoPartTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Horizontal orientation puts LeftText before RightText on one row, in the order they
            // are added.
            Orientation = Orientation.Horizontal;
            LeftText = new TextView(context);
            RightText = new TextView(context);
            AddView(LeftText);
            AddView(RightText);
        }
    }
}
