// Stand-in for Android.Text (Mono.Android): spanned text (SpannableString with its spans), Html.FromHtml
// (tags dropped, <br>/<p> to new lines, <a href> to URLSpans), text watcher event args, TextUtils,
// InputTypes and a line Layout (lines split at '\n', nothing is measured).
using System;
using System.Collections;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Text.Style;
using Java.Lang;

namespace Android.Text
{
    public enum SpanTypes { InclusiveInclusive = 18, ExclusiveExclusive = 33 }

    public enum FromHtmlOptions { ModeLegacy = 0 }

    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextVariationPassword = 128
    }

    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
    }

    public interface IEditable : ISpannable
    {
    }

    public class SpannableString : Java.Lang.Object, ISpannable
    {
        protected readonly StringBuilder Chars;
        private readonly List<(Java.Lang.Object Span, int Start, int End, SpanTypes Flags)> _spans = new();

        public SpannableString(string source) { Chars = new StringBuilder(source ?? ""); }

        public SpannableString(ICharSequence source) : this(source?.ToString())
        {
            if (source is ISpanned sp)
                foreach (var s in sp.GetSpans(0, source.Length(), null))
                    _spans.Add((s, sp.GetSpanStart(s), sp.GetSpanEnd(s), sp.GetSpanFlags(s)));
        }

        public int Length() => Chars.Length;
        public override string ToString() => Chars.ToString();
        public IEnumerator<char> GetEnumerator() => Chars.ToString().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // This throws IndexOutOfRangeException, whereas Android throws
            // IndexOutOfBoundsException.
            if (start < 0 || end > Chars.Length || start > end) throw new IndexOutOfRangeException($"setSpan ({start} ... {end}) ends beyond length {Chars.Length}");
            RemoveSpan(what);
            _spans.Add((what, start, end, flags));
        }

        public void RemoveSpan(Java.Lang.Object what) => _spans.RemoveAll(s => ReferenceEquals(s.Span, what));

        /// <summary>Spans overlapping [start, end] of the given class (null: all).</summary>
        public Java.Lang.Object[] GetSpans(int start, int end, Class type) =>
            _spans.Where(s => s.Start <= end && s.End >= start && (type == null || type.Type.IsInstanceOfType(s.Span))).Select(s => s.Span).ToArray();

        public int GetSpanStart(Java.Lang.Object tag) => _spans.FirstOrDefault(s => ReferenceEquals(s.Span, tag)) is var s && s.Span != null ? s.Start : -1;
        public int GetSpanEnd(Java.Lang.Object tag) => _spans.FirstOrDefault(s => ReferenceEquals(s.Span, tag)) is var s && s.Span != null ? s.End : -1;
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => _spans.FirstOrDefault(s => ReferenceEquals(s.Span, tag)).Flags;

    }

    /// <summary>
    /// It has no Append, Insert or Replace, so its text is fixed at construction, unlike Android's
    /// editable builder.
    /// </summary>
    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder() : base("") { }
        public SpannableStringBuilder(ICharSequence text) : base(text) { }
    }

    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>Drops tags, turns &lt;br&gt; and paragraph ends into new lines, decodes entities, and keeps links as URLSpans.</summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            source ??= "";
            var sb = new StringBuilder();
            var links = new List<(string Url, int Start, int End)>();
            var openLinks = new Stack<(string Url, int Start)>();
            int i = 0;
            foreach (Match m in Regex.Matches(source, @"<(/?)([a-zA-Z0-9]+)([^>]*)>"))
            {
                // Each new line becomes a space, but runs of whitespace are kept, whereas Android
                // folds whitespace into a single space.
                sb.Append(WebUtility.HtmlDecode(source.Substring(i, m.Index - i)).Replace("\r", "").Replace("\n", " "));
                i = m.Index + m.Length;
                var closing = m.Groups[1].Value == "/";
                var tag = m.Groups[2].Value.ToLowerInvariant();
                // Only br, block-closing tags and links change the result. Bold, italic, font, img
                // and other tags are dropped without any span, whereas Android turns them into
                // style spans.
                if (tag == "br") sb.Append('\n');
                else if (closing && tag is "p" or "div" or "li" or "h1" or "h2" or "h3" or "h4" or "h5" or "h6") sb.Append(flags == FromHtmlOptions.ModeLegacy && tag == "p" ? "\n\n" : "\n");
                else if (tag == "a" && !closing)
                {
                    var href = Regex.Match(m.Groups[3].Value, "href\\s*=\\s*[\"']([^\"']*)[\"']", RegexOptions.IgnoreCase);
                    openLinks.Push((href.Success ? WebUtility.HtmlDecode(href.Groups[1].Value) : null, sb.Length));
                }
                else if (tag == "a" && closing && openLinks.Count > 0)
                {
                    var (url, start) = openLinks.Pop();
                    if (url != null) links.Add((url, start, sb.Length));
                }
            }
            sb.Append(WebUtility.HtmlDecode(source.Substring(i)).Replace("\r", "").Replace("\n", " "));
            var text = sb.ToString();
            var trimmed = text.TrimEnd('\n');
            var result = new SpannableString(trimmed);
            foreach (var l in links)
                result.SetSpan(new URLSpan(l.Url), Math.Min(l.Start, trimmed.Length), Math.Min(l.End, trimmed.Length), SpanTypes.ExclusiveExclusive);
            return result;
        }
    }

    public class TextPaint : Android.Graphics.Paint
    {
        public bool UnderlineText { get; set; }
    }

    public static class TextUtils
    {
        public enum TruncateAt { End = 2 }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text; Start = start; BeforeCount = before; AfterCount = after;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    /// <summary>A text's lines, split at new lines (there is no wrapping: nothing is measured).</summary>
    public class Layout : Java.Lang.Object
    {
        private readonly string _text;
        private readonly int[] _starts;

        internal Layout(string text)
        {
            _text = text ?? "";
            var starts = new List<int> { 0 };
            for (int i = 0; i < _text.Length; i++) if (_text[i] == '\n') starts.Add(i + 1);
            _starts = starts.ToArray();
        }

        public int LineCount => _starts.Length;
        public int GetLineEnd(int line) => line + 1 < _starts.Length ? _starts[line + 1] : _text.Length;
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Text.Style
{
    using Android.Graphics;
    using Android.Views;

    public abstract class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState(TextPaint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState(TextPaint textPaint);
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);
        /// <summary>
        /// Only the underline is set here. Android's ClickableSpan also sets the paint colour to
        /// the link colour.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds) => ds.UnderlineText = true;
    }

    /// <summary>A link; clicking opens the URL in another app (recorded by ActivityHost.ExternalIntents).</summary>
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        public string URL { get; }
        public override void OnClick(View widget) =>
            (widget?.Context ?? Android.App.Application.Context)?.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) { ForegroundColor = color; }
        public Color ForegroundColor { get; }
        public override void UpdateDrawState(TextPaint tp) => tp.Color = ForegroundColor;
    }

    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family) { Family = family; }
        public string Family { get; }
        /// <summary>
        /// Typeface is never set, so both updates below do nothing and the family is never applied,
        /// unlike Android's TypefaceSpan.
        /// </summary>
        public Typeface Typeface { get; }
        public override void UpdateDrawState(TextPaint ds) { if (Typeface != null) ds.SetTypeface(Typeface); }
        public override void UpdateMeasureState(TextPaint paint) { if (Typeface != null) paint.SetTypeface(Typeface); }
    }
}
