// Stand-in for Android.Views.View (Mono.Android): a view holds its state (id, visibility, enabled,
// tag, content description, background, layout params, padding) and raises Click when tapped;
// nothing is drawn or measured (sizes are 0). Tap()/PerformClick() are what the Device calls.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum ImportantForAccessibility { Yes = 1, NoHideDescendants = 4 }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object, INotifyPropertyChanged
    {
        public const int NoId = -1;

        private ViewStates _visibility = ViewStates.Visible;
        private bool _enabled = true;
        private string _contentDescription;
        private Drawable _background;
        private ViewTreeObserver _viewTreeObserver;
        private IOnClickListener _clickListener;
        private bool _isFocused;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
            if (attrs != null) ApplyViewAttributes(attrs);
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(name);
            return true;
        }

        public Context Context { get; internal set; }

        public int Id { get; set; } = NoId;

        /// <summary>Host: the Resource.Id name of Id, or null.</summary>
        public string IdName => Android.Host.ResourceRegistry.IdName(Id);

        /// <summary>Host: the XML tag this view was inflated from (null when made in code).</summary>
        public string XmlTag { get; internal set; }

        public IViewParent Parent { get; internal set; }

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set => SetField(ref _visibility, value);
        }

        /// <summary>True when this view and every parent is visible.</summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent is not View p || p.IsShown);

        public virtual bool Enabled
        {
            get => _enabled;
            set => SetField(ref _enabled, value);
        }

        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }

        public Java.Lang.Object Tag { get; set; }

        private readonly Dictionary<int, Java.Lang.Object> _keyedTags = new();
        public Java.Lang.Object GetTag(int key) => _keyedTags.TryGetValue(key, out var v) ? v : null;
        /// <summary>
        /// Any int key is stored here; Android throws IllegalArgumentException for a key that is
        /// not an application resource id.
        /// </summary>
        public void SetTag(int key, Java.Lang.Object tag) => _keyedTags[key] = tag;

        public string ContentDescription
        {
            get => _contentDescription;
            set => SetField(ref _contentDescription, value);
        }

        public ImportantForAccessibility ImportantForAccessibility { get; set; }

        public bool AccessibilityHeading { get; set; }

        /// <summary>Never null here (a transparent ColorDrawable until one is set), since nothing is drawn.</summary>
        public Drawable Background
        {
            get => _background ??= new ColorDrawable(Color.Transparent);
            set => SetField(ref _background, value);
        }

        /// <summary>Host: the drawable resource id last set as background, 0 if none.</summary>
        public int BackgroundResourceId { get; private set; }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            Background = Drawable.FromResource(resid);
        }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        // Nothing is measured or laid out.
        public int Width => 0;
        public int Height => 0;
        public int MeasuredHeight => 0;
        public int Top => 0;
        public int Left => 0;
        public int Right => 0;
        public int ScrollX => 0;
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public virtual void RequestLayout() { }
        public void BringToFront() { }

        public ViewTreeObserver ViewTreeObserver => _viewTreeObserver ??= new ViewTreeObserver(this);

        /// <summary>
        /// A new Binder on each read, so two reads are different objects; Android gives the
        /// window's one token, or null while the view is detached.
        /// </summary>
        public Android.OS.IBinder WindowToken => new Android.OS.Binder();

        /// <summary>
        /// Always takes focus and returns true, whatever Focusable says, and no other view loses
        /// focus; Android returns false for a view that cannot take focus.
        /// </summary>
        public bool RequestFocus()
        {
            _isFocused = true;
            if (Context is Android.App.Activity a) a.CurrentFocus = this;
            return true;
        }

        public object AccessibilityDelegate { get; set; }

        /// <summary>Touch handling (nothing sends real touches; host gestures such as swipes ask it).</summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;

        public class LongClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        public void SetOnClickListener(IOnClickListener listener)
        {
            _clickListener = listener;
            if (listener != null) Clickable = true;
        }

        public bool HasOnClickListeners => _clickListener != null || Click != null;

        /// <summary>Calls the click listener and Click handlers (like Android, whatever Enabled says). True if any ran.</summary>
        public virtual bool PerformClick()
        {
            bool handled = false;
            if (_clickListener != null) { _clickListener.OnClick(this); handled = true; }
            var click = Click;
            if (click != null) { click(this, EventArgs.Empty); handled = true; }
            return handled;
        }

        /// <summary>Host: a finger tap. Only a shown, enabled view takes it; then PerformClick.</summary>
        public bool Tap()
        {
            if (!IsShown || !Enabled) return false;
            RequestFocus();
            return PerformClick();
        }

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View
        {
            var v = FindViewTraversal(id);
            if (v == null) return null;
            return v as T ?? throw new InvalidCastException($"View {Android.Host.ResourceRegistry.IdName(id) ?? id.ToString()} is a {v.GetType().FullName}, not a {typeof(T).FullName}");
        }

        protected internal virtual View FindViewTraversal(int id) => id != NoId && id == Id ? this : null;

        protected internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;

        private void ApplyViewAttributes(IAttributeSet attrs)
        {
            var a = (Android.Host.XmlAttributeSet)attrs;
            var id = a.Android("id");
            if (id != null) Id = Android.Host.ResourceRegistry.ResolveReference(id);
            switch (a.Android("visibility"))
            {
                case "gone": _visibility = ViewStates.Gone; break;
                case "invisible": _visibility = ViewStates.Invisible; break;
            }
            if (a.Android("enabled") == "false") _enabled = false;
            if (a.Android("clickable") == "true") Clickable = true;
            var cd = a.Android("contentDescription");
            if (cd != null) _contentDescription = Android.Host.ResourceRegistry.ResolveValue(cd);
            var tag = a.Android("tag");
            if (tag != null) Tag = Android.Host.ResourceRegistry.ResolveValue(tag);
            var bg = a.Android("background");
            if (bg != null)
            {
                var res = Android.Host.ResourceRegistry.ResolveReference(bg);
                if (res != 0 && bg.StartsWith("@drawable", StringComparison.Ordinal)) SetBackgroundResource(res);
                else if (Color.TryParse(Android.Host.ResourceRegistry.ResolveValue(bg), out var c)) _background = new ColorDrawable(c);
            }
            int p = a.Dimension("padding", 0);
            SetPadding(a.Dimension("paddingLeft", a.Dimension("paddingStart", a.Dimension("paddingHorizontal", p))),
                       a.Dimension("paddingTop", a.Dimension("paddingVertical", p)),
                       a.Dimension("paddingRight", a.Dimension("paddingEnd", a.Dimension("paddingHorizontal", p))),
                       a.Dimension("paddingBottom", a.Dimension("paddingVertical", p)));
        }

        /// <summary>Called after a view and its children are inflated from XML.</summary>
        protected virtual void OnFinishInflate() { }
        internal void DispatchFinishInflate() => OnFinishInflate();

        public override string ToString() => $"{GetType().Name}({IdName ?? "no id"})";
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        private readonly View _owner;
        private readonly List<IOnGlobalLayoutListener> _listeners = new();
        private bool _passPosted;

        internal ViewTreeObserver(View owner) { _owner = owner; }

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }

        /// <summary>
        /// Subscribing here posts no pass; only AddOnGlobalLayoutListener posts one, and it runs
        /// once, while Android calls its listeners after every layout pass.
        /// </summary>
        public event EventHandler GlobalLayout;

        /// <summary>The listener is called after the next layout pass (posted to the main loop).</summary>
        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
        {
            _listeners.Add(listener);
            PostPass();
        }

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Remove(listener);

        private void PostPass()
        {
            if (_passPosted) return;
            _passPosted = true;
            Android.Host.MainLoop.Current.Post(DispatchOnGlobalLayout);
        }

        /// <summary>Host: runs a layout pass's global-layout callbacks.</summary>
        public void DispatchOnGlobalLayout()
        {
            _passPosted = false;
            foreach (var l in _listeners.ToArray()) l.OnGlobalLayout();
            GlobalLayout?.Invoke(_owner, EventArgs.Empty);
        }
    }
}
