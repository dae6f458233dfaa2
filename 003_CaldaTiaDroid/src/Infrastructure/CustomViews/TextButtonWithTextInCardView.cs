using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.CardView.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// A card that looks like a button; its text is ButtonText.
    /// </summary>
    public class TextButtonWithTextInCardView : CardView
    {
        public TextView ButtonText { get; }

        public TextButtonWithTextInCardView(Context context) : this(context, null)
        {
        }

        public TextButtonWithTextInCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ButtonText = new TextView(context);
            AddView(ButtonText);
        }
    }
}
