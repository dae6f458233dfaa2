// Stand-in for AndroidX.RecyclerView.Widget (Xamarin.AndroidX.RecyclerView): RecyclerView with its
// Adapter, ViewHolder, layout managers, decorations, scroll listeners and ItemTouchHelper. Rows are laid
// out through the adapter on the next main-loop turn after it is set or notifies a change (every row
// becomes a child: nothing is measured). The Device taps a row (its item view's click) and swipes one.
using System;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Keeps one bound view holder per adapter row and rebuilds them all in LayoutNow after each
    /// posted layout, taking visible positions and scroll callbacks from FirstVisible and
    /// RowsPerScreen. Layout managers only hold settings and decorations are never asked for
    /// offsets, unlike AndroidX.
    /// </summary>
    public class RecyclerView : ViewGroup, IItemsView
    {
        public const int NoPosition = -1;
        public const long NoId = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;

        /// <summary>Host: how many rows a screen shows (for the visible-position answers and scroll listeners).</summary>
        public static int RowsPerScreen { get; set; } = 10;

        private Adapter _adapter;
        private LayoutManager _layout;
        private bool _layoutPosted;
        private readonly List<ViewHolder> _holders = new();
        private readonly List<ItemDecoration> _decorations = new();
        private readonly List<OnScrollListener> _scrollListeners = new();
        private Observer _observer;
        internal int FirstVisible;
        internal ItemTouchHelper TouchHelper;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool HasFixedSize { get; set; }
        public int ScrollState { get; private set; }

        public virtual void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                _adapter.Unregister(_observer);
                _adapter.OnDetachedFromRecyclerView(this);
            }
            foreach (var h in _holders) h.Owner = null;
            _holders.Clear();
            RemoveAllViews();
            _adapter = adapter;
            if (adapter != null)
            {
                adapter.Register(_observer ??= new Observer(this));
                adapter.OnAttachedToRecyclerView(this);
            }
            RequestLayout();
        }

        public Adapter GetAdapter() => _adapter;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layout = layout;
            if (layout != null) layout.RecyclerView = this;
            RequestLayout();
        }

        public LayoutManager GetLayoutManager() => _layout;

        /// <summary>
        /// Decorations are only stored; nothing here calls GetItemOffsets, unlike AndroidX, which
        /// asks each decoration during layout.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) => _decorations.Add(decor);

        public void AddOnScrollListener(OnScrollListener listener) => _scrollListeners.Add(listener);

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(RecyclerView view, int dx, int dy) { View = view; Dx = dx; Dy = dy; }
            public RecyclerView View { get; }
            public int Dx { get; }
            public int Dy { get; }
        }

        public event EventHandler<ScrollEventArgs> ScrollChange;

        public override void RequestLayout()
        {
            if (_layoutPosted) return;
            _layoutPosted = true;
            MainLoop.Current.Post(LayoutNow);
        }

        /// <summary>Host: lays every row out now: a view holder per row (reused by position and type), bound by the adapter.</summary>
        public void LayoutNow()
        {
            _layoutPosted = false;
            RemoveAllViews();
            if (_adapter == null || _layout == null)
            {
                foreach (var h in _holders) h.Owner = null;
                _holders.Clear();
                return;
            }
            var old = _holders.ToList();
            _holders.Clear();
            int count = _adapter.ItemCount;
            for (int i = 0; i < count; i++)
            {
                int type = _adapter.GetItemViewType(i);
                var holder = old.FirstOrDefault(h => h.OldPosition == i && h.ItemViewType == type)
                             ?? old.FirstOrDefault(h => h.ItemViewType == type && h.IsRecyclable);
                if (holder != null) old.Remove(holder);
                else
                {
                    holder = _adapter.OnCreateViewHolder(this, type) ?? throw new Java.Lang.RuntimeException("OnCreateViewHolder returned null");
                    holder.ItemViewType = type;
                }
                holder.Owner = this;
                holder.AdapterPositionValue = i;
                holder.OldPosition = i;
                holder.ItemId = _adapter.GetItemId(i);
                _adapter.OnBindViewHolder(holder, i, new List<Java.Lang.Object>());
                _holders.Add(holder);
                // An item view that already has a parent is taken from it here, whereas AndroidX
                // throws IllegalStateException when a view holder's view is attached at creation.
                if (holder.ItemView.Parent is ViewGroup p) p.RemoveView(holder.ItemView);
                AddView(holder.ItemView);
            }
            foreach (var h in old) { _adapter.OnViewRecycled(h); h.Owner = null; }
            FirstVisible = Math.Clamp(FirstVisible, 0, Math.Max(0, count - 1));
            DispatchScrolled(0, 0);
        }

        private void DispatchScrolled(int dx, int dy)
        {
            foreach (var l in _scrollListeners.ToArray()) l.OnScrolled(this, dx, dy);
            ScrollChange?.Invoke(this, new ScrollEventArgs(this, dx, dy));
        }

        private void DispatchScrollState(int state)
        {
            ScrollState = state;
            foreach (var l in _scrollListeners.ToArray()) l.OnScrollStateChanged(this, state);
        }

        public void ScrollToPosition(int position)
        {
            FirstVisible = Math.Max(0, position);
            DispatchScrolled(0, 0);
        }

        /// <summary>Host: a finger scroll to the end of the list (scroll listeners see dy &gt; 0: load-more).</summary>
        public void ScrollToEnd()
        {
            if (_layoutPosted) LayoutNow();
            int count = _adapter?.ItemCount ?? 0;
            int before = FirstVisible;
            DispatchScrollState(ScrollStateDragging);
            FirstVisible = Math.Max(0, count - RowsPerScreen);
            DispatchScrolled(0, Math.Max(1, FirstVisible - before));
            DispatchScrollState(ScrollStateIdle);
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) => _holders.FirstOrDefault(h => h.AdapterPositionValue == position);
        public ViewHolder GetChildViewHolder(View child) => _holders.FirstOrDefault(h => h.ItemView == child);
        public int GetChildAdapterPosition(View child) => GetChildViewHolder(child)?.AdapterPositionValue ?? NoPosition;

        public int ItemCount => _adapter?.ItemCount ?? 0;

        public View GetItemView(int position)
        {
            if (_layoutPosted || (_holders.Count == 0 && ItemCount > 0)) LayoutNow();
            return FindViewHolderForAdapterPosition(position)?.ItemView;
        }

        /// <summary>Host: taps the row's item view (view holders set their own click handlers).</summary>
        public bool TapItem(int position)
        {
            var v = GetItemView(position);
            return v != null && IsShown && v.Tap();
        }

        /// <summary>Host: swipes a row (ItemTouchHelper attached): the callback's OnSwiped runs.</summary>
        public bool SwipeItem(int position, int direction)
        {
            var h = FindViewHolderForAdapterPosition(position) ?? (GetItemView(position) != null ? FindViewHolderForAdapterPosition(position) : null);
            return h != null && TouchHelper != null && TouchHelper.Swipe(h, direction);
        }

        private sealed class Observer : AdapterDataObserver
        {
            private readonly RecyclerView _rv;
            public Observer(RecyclerView rv) { _rv = rv; }
            public override void OnChanged() => _rv.RequestLayout();
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged() { }
            /// <summary>
            /// The range callbacks fall back to OnChanged here, while AndroidX's defaults do
            /// nothing, so the view's own observer relays out every row on any change.
            /// </summary>
            public virtual void OnItemRangeChanged(int positionStart, int itemCount) => OnChanged();
            public virtual void OnItemRangeInserted(int positionStart, int itemCount) => OnChanged();
            public virtual void OnItemRangeRemoved(int positionStart, int itemCount) => OnChanged();
        }

        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<AdapterDataObserver> _observers = new();

            protected Adapter() { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => NoId;
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }

            /// <summary>
            /// Duplicate and null observers are ignored here, unlike AndroidX, which throws
            /// IllegalStateException for one already registered and IllegalArgumentException for
            /// null.
            /// </summary>
            internal void Register(AdapterDataObserver o) { if (o != null && !_observers.Contains(o)) _observers.Add(o); }
            internal void Unregister(AdapterDataObserver o) => _observers.Remove(o);
            public void RegisterAdapterDataObserver(AdapterDataObserver observer) => Register(observer);

            public void NotifyDataSetChanged() { foreach (var o in _observers.ToArray()) o.OnChanged(); }
            public void NotifyItemChanged(int position) { foreach (var o in _observers.ToArray()) o.OnItemRangeChanged(position, 1); }
            public void NotifyItemRangeInserted(int positionStart, int itemCount) { foreach (var o in _observers.ToArray()) o.OnItemRangeInserted(positionStart, itemCount); }
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) { foreach (var o in _observers.ToArray()) o.OnItemRangeRemoved(positionStart, itemCount); }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            internal RecyclerView Owner;
            internal int AdapterPositionValue = NoPosition;
            internal int OldPosition = NoPosition;

            /// <summary>
            /// A null item view throws ArgumentNullException here, where AndroidX throws
            /// IllegalArgumentException with the same message.
            /// </summary>
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView), "itemView may not be null"); }

            public View ItemView { get; }
            public int AdapterPosition => Owner == null ? NoPosition : AdapterPositionValue;
            /// <summary>
            /// Both positions are always equal here, whereas in AndroidX the adapter position can
            /// run ahead of the layout position while updates are pending.
            /// </summary>
            public int LayoutPosition => Owner == null ? NoPosition : AdapterPositionValue;
            public int ItemViewType { get; internal set; }
            public long ItemId { get; internal set; } = NoId;
            /// <summary>
            /// No SetIsRecyclable is offered, so every holder stays recyclable.
            /// </summary>
            public bool IsRecyclable { get; private set; } = true;
            public override string ToString() => $"{GetType().Name}{{position={LayoutPosition}}}";
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView;
            public int ItemCount => RecyclerView?.ItemCount ?? 0;
            public virtual bool SupportsPredictiveItemAnimations() => false;
        }

        public class State : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }

        public int Orientation { get; set; }
        /// <summary>
        /// Orientation and ReverseLayout are only stored and change nothing here.
        /// </summary>
        public bool ReverseLayout { get; set; }

        private int First => ItemCount == 0 ? RecyclerView.NoPosition : RecyclerView.FirstVisible;
        private int Last => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(ItemCount - 1, RecyclerView.FirstVisible + AndroidX.RecyclerView.Widget.RecyclerView.RowsPerScreen - 1);
        public int FindFirstVisibleItemPosition() => First;
        public int FindLastVisibleItemPosition() => Last;
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
        /// <summary>
        /// SpanCount and Orientation are only stored; rows are not arranged in spans.
        /// </summary>
        public int SpanCount { get; set; }
        public int Orientation { get; set; }
    }

    public interface IItemTouchUIUtil
    {
        void ClearView(View view);
        void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);
        void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);
        void OnSelected(View view);
    }

    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Left = 4, Right = 8, Start = 16, End = 32;
        public const int ActionStateIdle = 0, ActionStateSwipe = 1, ActionStateDrag = 2;

        private readonly Callback _callback;
        private RecyclerView _rv;

        public ItemTouchHelper(Callback callback) { _callback = callback; }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (_rv != null) _rv.TouchHelper = null;
            _rv = recyclerView;
            if (_rv != null) _rv.TouchHelper = this;
        }

        internal bool Swipe(RecyclerView.ViewHolder holder, int direction)
        {
            var flags = _callback.GetMovementFlags(_rv, holder);
            var swipeFlags = _callback.ConvertToAbsoluteDirection((flags >> 8) & 0xff, 0);
            if ((swipeFlags & direction) == 0 || !_callback.IsItemViewSwipeEnabled) return false;
            _callback.OnSelectedChanged(holder, ActionStateSwipe);
            // The swipe draws one frame with dX of -1 or 1 and no animation before OnSwiped,
            // whereas AndroidX draws frames out to the view's full width.
            _callback.OnChildDraw(new Canvas(), _rv, holder, direction == Left ? -1 : 1, 0, ActionStateSwipe, true);
            _callback.OnSwiped(holder, direction);
            _callback.ClearView(_rv, holder);
            _callback.OnSelectedChanged(null, ActionStateIdle);
            return true;
        }

        public abstract class Callback : Java.Lang.Object
        {
            public static IItemTouchUIUtil DefaultUIUtil { get; } = new UIUtil();

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { if (viewHolder != null) DefaultUIUtil.OnSelected(viewHolder.ItemView); }
            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => DefaultUIUtil.ClearView(viewHolder.ItemView);
            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive) =>
                DefaultUIUtil.OnDraw(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
            public virtual void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive) =>
                DefaultUIUtil.OnDrawOver(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
            /// <summary>
            /// layoutDirection is ignored, so Start always becomes Left and End Right, whereas
            /// AndroidX swaps them in right-to-left layouts.
            /// </summary>
            public virtual int ConvertToAbsoluteDirection(int flags, int layoutDirection)
            {
                int abs = flags & ~(Start | End);
                if ((flags & Start) != 0) abs |= Left;
                if ((flags & End) != 0) abs |= Right;
                return abs;
            }
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) => MakeFlag(ActionStateIdle, swipeFlags | dragFlags) | MakeFlag(ActionStateSwipe, swipeFlags) | MakeFlag(ActionStateDrag, dragFlags);
            public static int MakeFlag(int actionState, int directions) => directions << (actionState * 8);
            public virtual bool IsItemViewSwipeEnabled => true;

            private sealed class UIUtil : Java.Lang.Object, IItemTouchUIUtil
            {
                public void ClearView(View view) { view.TranslationX = 0; view.TranslationY = 0; }
                public void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive) { view.TranslationX = dX; view.TranslationY = dY; }
                public void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive) { }
                public void OnSelected(View view) { }
            }
        }
    }
}
