using System;
using Android.Views;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.Listeners
{
    /// <summary>
    /// After the text view's next layout, collapses text longer than maxLines to those lines
    /// followed by the expand text ("See more"); tapping the view then shows the full text, which
    /// MakeResizable keeps in the view's Tag.
    /// </summary>
    public class ResizableTextViewListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private readonly TextView _textView;
        private readonly int _maxLines;
        private readonly string _expandText;

        public ResizableTextViewListener(TextView textView, int maxLines, string expandText)
        {
            _textView = textView;
            _maxLines = maxLines;
            _expandText = expandText;
        }

        public void OnGlobalLayout()
        {
            _textView.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);

            if (_maxLines <= 0 || _textView.LineCount <= _maxLines)
                return;

            var fullText = _textView.Tag?.ToString() ?? _textView.Text;
            var end = _textView.Layout.GetLineEnd(_maxLines - 1);
            var shown = _textView.Text.Substring(0, Math.Min(end, _textView.Text.Length)).TrimEnd();
            _textView.Text = shown + "... " + _expandText;

            EventHandler expand = null;
            expand = (sender, e) =>
            {
                _textView.Click -= expand;
                _textView.Text = fullText;
            };
            _textView.Click += expand;
        }
    }
}
