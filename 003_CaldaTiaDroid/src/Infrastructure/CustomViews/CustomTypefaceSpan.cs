using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Applies the given typeface to the spanned text (the family name is kept only as the span's
    /// family).
    /// </summary>
    public class CustomTypefaceSpan : TypefaceSpan
    {
        private readonly Typeface _newType;

        public CustomTypefaceSpan(string family, Typeface type) : base(family)
        {
            _newType = type;
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            ds.SetTypeface(_newType);
        }

        public override void UpdateMeasureState(TextPaint paint)
        {
            paint.SetTypeface(_newType);
        }
    }
}
