using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content.Resources;
using AndroidX.Core.View;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class TextViewStateExtensions
    {
        /// <summary>
        /// Shows the text, or hides the view when there is none.
        /// </summary>
        public static void SetTextAndVisible(this TextView textView, string text)
        {
            if (textView == null)
                return;
            textView.Text = text ?? string.Empty;
            textView.SetVisibility(!string.IsNullOrWhiteSpace(text));
        }

        /// <summary>
        /// Shows the number, or hides the view when there is none.
        /// </summary>
        public static void SetTextAndVisible(this TextView textView, int? number)
        {
            textView.SetTextAndVisible(number?.ToString());
        }

        /// <summary>
        /// Marks the view as a heading, so screen-reader users can jump to it.
        /// </summary>
        public static void EnableAccessibilityHeading(this TextView textView)
        {
            if (textView != null)
                ViewCompat.SetAccessibilityHeading(textView, true);
        }

        /// <summary>
        /// The home screen's toolbar title: two left-aligned lines in the regular font.
        /// </summary>
        public static void SetHomeToolbarTitleStyle(this TextView textView, Context context)
        {
            if (textView == null)
                return;
            textView.SetMaxLines(2);
            textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 16);
            textView.Typeface = ResourcesCompat.GetFont(context, Resource.Font.opensans_regular);
        }

        /// <summary>
        /// Every other screen's toolbar title: one line in the medium font.
        /// </summary>
        public static void SetDefaultToolbarTitleStyle(this TextView textView, Context context)
        {
            if (textView == null)
                return;
            textView.SetMaxLines(1);
            textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
            textView.Typeface = ResourcesCompat.GetFont(context, Resource.Font.medium_font);
        }
    }

    public static class NullableDateTimeExtensions
    {
        /// <summary>
        /// For example "Monday 3 March 2025"; no date gives an empty string.
        /// </summary>
        public static string ToFullMonthDateString(this DateTime? dateTime)
        {
            return dateTime.HasValue ? dateTime.Value.ToString("dddd d MMMM yyyy") : string.Empty;
        }
    }
}
