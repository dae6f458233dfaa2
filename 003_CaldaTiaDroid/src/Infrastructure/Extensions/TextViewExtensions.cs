/*
 * Adds TextView helpers for collapsible text, HTML-formatted text with tappable links,
 * notification colors and a trailing colon. SetFormattedText turns URLs and newlines into HTML,
 * parses the result into spans and then calls RemoveUnderLineFromLinks. RemoveUnderLineFromLinks
 * rebuilds the view's current formatted text with each URLSpan swapped for a URLSpanNoUnderline.
 * MakeResizable hands the text to a ResizableTextViewListener that runs on global layout.
 */
using System;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Widget;
using AndroidX.Core.Content;
using Java.Lang;
using CaldaTia.Core.Helper;
using CaldaTia.Droid.Infrastructure.Listeners;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Core.Extensions;
using Microsoft.Maui.Devices;
using JavaObject = Java.Lang.Object;
using Color = Android.Graphics.Color;
using Android.Graphics;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class TextViewExtensions
    {
        public static void MakeResizable(this TextView textView, int maxLines, string expandText)
        {
            if(textView != null)
            {
                // Tag is only filled when it is empty, so repeated calls keep the text stored
                // first instead of whatever is displayed now.
                if (textView.Tag == null)
                {
                    textView.Tag = textView.Text;
                }
                // A new listener is registered on every call.
                textView.ViewTreeObserver.AddOnGlobalLayoutListener(new ResizableTextViewListener(textView, maxLines, expandText));
            }
        }

        public static void SetFormattedText(this TextView textView, string originalText)
        {
            if (textView != null)
            {
                // LinkMovementMethod lets the URL spans built below respond to taps.
                textView.MovementMethod = LinkMovementMethod.Instance;

                var urlReplacedByTitle = UrlHelper.ReplaceUrlsInTextWithHtml(originalText, DevicePlatform.Android);

                // Html.FromHtml treats plain line breaks as whitespace, so newlines must become
                // HTML tags first.
                urlReplacedByTitle = urlReplacedByTitle.ReplaceNewLineWithHtmlTag();

                #pragma warning disable CS0618 // Type or member is obsolete
                textView.TextFormatted = Html.FromHtml(urlReplacedByTitle);  
                #pragma warning restore CS0618 // Type or member is obsolete   

                // This must run after TextFormatted is set, because it reads the current formatted
                // text back from the view.
                textView.RemoveUnderLineFromLinks();
            }
        }

        public static void RemoveUnderLineFromLinks(this TextView textView)
        {
            if (textView != null)
            {
                // The formatted text is copied into a SpannableString so its spans can be removed
                // and replaced.
                var spannable = new SpannableString(textView.TextFormatted);
                var spans = spannable.GetSpans(0, spannable.Length(), Class.FromType(typeof(URLSpan)));

                foreach (URLSpan urlSpan in spans)
                {
                    var start = spannable.GetSpanStart(urlSpan);
                    var end = spannable.GetSpanEnd(urlSpan);
                    spannable.RemoveSpan(urlSpan);
                    var span = new URLSpanNoUnderline(urlSpan.URL);
                    // Each replacement keeps the original start, end and URL, so only the link
                    // styling changes.
                    spannable.SetSpan(span, start, end, SpanTypes.ExclusiveExclusive);
                }

                textView.SetText(spannable, TextView.BufferType.Spannable);
            }
        }

        public static void SetNotificationTextColor(this TextView textView , bool unread)
        {
            // Unread text and dates share #3a3a3a; read text uses #7f7f7f, while
            // SetNotificationDateColor uses #9b9b9b for read dates.
            Color color = unread ? ColorExtensions.GetColorFromColorCode("#3a3a3a") : ColorExtensions.GetColorFromColorCode("#7f7f7f");
            textView.SetTextColor(color);
        }

        public static void SetNotificationDateColor(this TextView textView, bool unread)
        {
            Color color = unread ? ColorExtensions.GetColorFromColorCode("#3a3a3a") : ColorExtensions.GetColorFromColorCode("#9b9b9b");
            textView.SetTextColor(color);
        }

        public static void AppendColon(this TextView textView)
        {
            textView.Append(": ");
        }

    }
}
