// Stand-in for Android.Widget.TextView, EditText and Button (Mono.Android): the text (plain or spanned),
// hint, colour, lines and input type are kept; setting the text raises BeforeTextChanged/TextChanged/
// AfterTextChanged (and PropertyChanged, for ReactiveUI bindings). The Device types with TypeText(text)
// and presses the keyboard's action key with PressImeAction().
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        private ICharSequence _text = new SpannableString("");
        private string _hint;
        private readonly List<ITextWatcher> _watchers = new();

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is not Android.Host.XmlAttributeSet a) return;
            if (a.Android("text") is { } t) _text = new SpannableString(Android.Host.ResourceRegistry.ResolveValue(t));
            if (a.Android("hint") is { } h) _hint = Android.Host.ResourceRegistry.ResolveValue(h);
            // Any inputType value containing "password" in any case becomes text-password, even
            // numberPassword, which Android makes a number class, and every other inputType value
            // leaves plain text.
            if (a.Android("inputType") is { } it && it.Contains("Password", System.StringComparison.OrdinalIgnoreCase)) InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            if (a.Android("maxLines") is { } ml && int.TryParse(ml, out var m)) MaxLines = m;
            if (a.Android("textAllCaps") == "true") AllCaps = true;
        }

        public enum BufferType { Spannable = 1 }

        public class EditorActionEventArgs : System.EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent @event) { Handled = handled; ActionId = actionId; Event = @event; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        public event System.EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event System.EventHandler<TextChangedEventArgs> TextChanged;
        public event System.EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event System.EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The text as a string; setting it raises the text-changed events.</summary>
        public string Text
        {
            get => _text?.ToString() ?? "";
            set => SetTextInternal(new SpannableString(value ?? ""));
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set => SetTextInternal(value ?? new SpannableString(""));
        }

        public BufferType CurrentBufferType { get; private set; }

        public void SetText(string text) => Text = text;
        public void SetText(ICharSequence text, BufferType type) { CurrentBufferType = type; TextFormatted = text; }

        public void Append(string text) => Text = Text + text;

        private void SetTextInternal(ICharSequence value)
        {
            var before = Text;
            var after = value.ToString();
            var e1 = new TextChangedEventArgs(before, 0, before.Length, after.Length);
            BeforeTextChanged?.Invoke(this, e1);
            foreach (var w in _watchers.ToArray()) w.BeforeTextChanged(_text, 0, before.Length, after.Length);
            _text = value;
            var e2 = new TextChangedEventArgs(after, 0, before.Length, after.Length);
            TextChanged?.Invoke(this, e2);
            foreach (var w in _watchers.ToArray()) w.OnTextChanged(_text, 0, before.Length, after.Length);
            var editable = _text as IEditable ?? new SpannableStringBuilder(_text);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            foreach (var w in _watchers.ToArray()) w.AfterTextChanged(editable);
            if (before != after) { OnPropertyChanged(nameof(Text)); OnPropertyChanged(nameof(TextFormatted)); }
            OnTextChangedInternal();
        }

        internal virtual void OnTextChangedInternal() { }

        public string Hint
        {
            get => _hint;
            set => SetField(ref _hint, value);
        }

        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public IMovementMethod MovementMethod { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public int MaxLines { get; set; } = int.MaxValue;
        public int MinLines { get; set; }
        public void SetLines(int lines) { MaxLines = lines; MinLines = lines; }
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public bool AllCaps { get; set; }
        public float TextSize { get; set; } = 28f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, new DisplayMetrics());
        public Typeface Typeface { get; set; } = Typeface.Default;

        /// <summary>The line layout of the current text (lines end at '\n').</summary>
        public Android.Text.Layout Layout => new Android.Text.Layout(Text);
        public int LineCount => Layout.LineCount;

        public Color CurrentTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>Host: the drawables left, top, right, bottom (resource ids; 0 = none).</summary>
        public int[] CompoundDrawableResources { get; private set; } = new int[4];
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) => CompoundDrawableResources = new[] { left, top, right, bottom };

        /// <summary>Host: the user types: the field's text becomes text (events raised as on a phone).</summary>
        public bool TypeText(string text)
        {
            if (!IsShown || !Enabled) return false;
            RequestFocus();
            Text = text;
            return true;
        }

        /// <summary>Host: the keyboard's action key (Done, Search, Go ...); raises EditorAction. True if handled.</summary>
        public bool PressImeAction(ImeAction action = ImeAction.Done)
        {
            var h = EditorAction;
            if (h == null) return false;
            var e = new EditorActionEventArgs(true, action, null);
            h(this, e);
            return e.Handled;
        }

        public override string ToString() => $"{GetType().Name}({IdName ?? "no id"}: \"{Text}\")";
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        /// <summary>
        /// An out-of-range index is clamped to the text here, where Android's EditText throws
        /// IndexOutOfBoundsException.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = SelectionEnd = System.Math.Clamp(index, 0, Text.Length); }

        /// <summary>
        /// The caret moves to the end after every text change, while Android's EditText puts it at
        /// the start after SetText.
        /// </summary>
        internal override void OnTextChangedInternal() => SelectionStart = SelectionEnd = Text.Length;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }
}
