// Stand-in for Android.Views.ViewGroup (Mono.Android): holds child views (the view tree the Device
// reads) and their layout params; nothing is laid out.
using System;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public int ChildCount => _children.Count;

        /// <summary>Host: the children in order.</summary>
        public IReadOnlyList<View> Children => _children;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child == null) throw new ArgumentNullException(nameof(child));
            // This stub throws Java.Lang.RuntimeException with that message, not
            // Java.Lang.IllegalStateException as Android does.
            if (child.Parent != null)
                throw new Java.Lang.RuntimeException("IllegalStateException: The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (child.LayoutParameters == null || !CheckLayoutParams(child.LayoutParameters))
                child.LayoutParameters = GenerateLayoutParams(child.LayoutParameters ?? GenerateDefaultLayoutParams());
            child.Parent = this;
            if (index < 0 || index > _children.Count) _children.Add(child); else _children.Insert(index, child);
            OnViewAdded(child);
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view)) { view.Parent = null; OnViewRemoved(view); }
        }

        public virtual void RemoveAllViews()
        {
            foreach (var v in _children.ToArray()) RemoveView(v);
        }

        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }

        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;

        /// <summary>The layout params a child of this group gets (from XML attributes when inflated).</summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        /// <summary>
        /// Android returns p itself here, and its default params are plain LayoutParams; this stub
        /// always makes MarginLayoutParams, copying margins when p has them.
        /// </summary>
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) =>
            p is MarginLayoutParams m ? new MarginLayoutParams(m) : p != null ? new MarginLayoutParams(p) : GenerateDefaultLayoutParams();

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        protected internal override View FindViewTraversal(int id)
        {
            if (id != NoId && id == Id) return this;
            foreach (var c in _children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        protected internal override View FindViewWithTagTraversal(Java.Lang.Object tag)
        {
            if (tag != null && tag.Equals(Tag)) return this;
            foreach (var c in _children)
            {
                var v = c.FindViewWithTagTraversal(tag);
                if (v != null) return v;
            }
            return null;
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public bool ClipToPadding { get; set; } = true;
        public void SetClipToPadding(bool clip) => ClipToPadding = clip;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public LayoutParams(Context c, IAttributeSet attrs)
            {
                var a = attrs as Android.Host.XmlAttributeSet;
                // A missing layout_width or layout_height becomes WrapContent here; Android throws
                // a RuntimeException asking for the attribute.
                Width = a?.LayoutSize("layout_width") ?? WrapContent;
                Height = a?.LayoutSize("layout_height") ?? WrapContent;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
            }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs is Android.Host.XmlAttributeSet a)
                {
                    // layout_marginHorizontal and layout_marginVertical are not read here, unlike
                    // Android.
                    int m = a.Dimension("layout_margin", 0);
                    SetMargins(a.Dimension("layout_marginLeft", a.Dimension("layout_marginStart", m)), a.Dimension("layout_marginTop", m),
                               a.Dimension("layout_marginRight", a.Dimension("layout_marginEnd", m)), a.Dimension("layout_marginBottom", m));
                }
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }
}
