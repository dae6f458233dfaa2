// Stand-in for Android.Widget adapters and adapter views (Mono.Android): BaseAdapter / IListAdapter,
// AdapterView, AbsListView, ListView. A list lays its rows out through its adapter
// on the next main-loop turn after the adapter is set or changes (every row becomes a child: nothing is
// measured, so all rows count as laid out); the Device taps a row with TapItem(position).
using System;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
    }
}

namespace Android.Host
{
    /// <summary>A view that shows rows through an adapter (ListView, RecyclerView, ViewPager ...): the Device reads and taps rows through this.</summary>
    public interface IItemsView
    {
        /// <summary>How many rows the adapter has.</summary>
        int ItemCount { get; }
        /// <summary>The laid-out view of a row (laying rows out first if needed), or null.</summary>
        Android.Views.View GetItemView(int position);
        /// <summary>Taps a row (item click for lists; the row view's click for recycler views).</summary>
        bool TapItem(int position);
    }
}

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        bool IsEmpty { get; }
        long GetItemId(int position);
        int GetItemViewType(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<DataSetObserver> _observers = new();

        public abstract int Count { get; }
        public virtual bool IsEmpty => Count == 0;
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public virtual int GetItemViewType(int position) => 0;
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool IsEnabled(int position) => true;

        public virtual void RegisterDataSetObserver(DataSetObserver observer) => _observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => _observers.Remove(observer);

        public virtual void NotifyDataSetChanged() { foreach (var o in _observers.ToArray()) o.OnChanged(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        private readonly Context _context;
        private readonly int _resource;
        private readonly List<T> _items;

        public ArrayAdapter(Context context, int resource, IList<T> objects) { _context = context; _resource = resource; _items = objects.ToList(); }

        public override T this[int position] => _items[position];
        public override int Count => _items.Count;
        public override long GetItemId(int position) => position;

        /// <summary>
        /// The resource passed to the constructor is never used here: each row is a plain TextView
        /// built in code, while Android's ArrayAdapter inflates that layout resource and writes the
        /// item's text into the TextView it finds there.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var tv = convertView as TextView ?? new TextView(_context);
            tv.Text = _items[position]?.ToString();
            return tv;
        }
    }

    public abstract class AdapterView : ViewGroup, Android.Host.IItemsView
    {
        private View _emptyView;
        private bool _layoutPosted;
        private readonly Dictionary<int, View> _rowViews = new();
        private AdapterObserver _observer;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        private IOnItemClickListener _itemClickListener;

        /// <summary>The adapter, whatever its type.</summary>
        protected internal abstract IAdapter RawAdapter { get; }

        public int Count => RawAdapter?.Count ?? 0;
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;

        public View EmptyView
        {
            get => _emptyView;
            set { _emptyView = value; UpdateEmptyStatus(); }
        }

        private void UpdateEmptyStatus()
        {
            if (_emptyView == null) return;
            bool empty = RawAdapter == null || RawAdapter.IsEmpty;
            _emptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
            Visibility = empty ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>Called when the adapter is replaced; watches it and lays the rows out on the next loop turn.</summary>
        protected void OnAdapterChanged(IAdapter old, IAdapter adapter)
        {
            if (old != null && _observer != null) old.UnregisterDataSetObserver(_observer);
            _rowViews.Clear();
            if (adapter != null) adapter.RegisterDataSetObserver(_observer ??= new AdapterObserver(this));
            RequestLayout();
        }

        /// <summary>
        /// Each call posts one layout for the next main-loop turn, which then makes a child of
        /// every row the adapter has, not only the rows that fit on screen as in a real ListView.
        /// </summary>
        public override void RequestLayout()
        {
            if (_layoutPosted) return;
            _layoutPosted = true;
            Android.Host.MainLoop.Current.Post(LayoutNow);
        }

        /// <summary>Host: builds every row through the adapter and makes them the children.</summary>
        public void LayoutNow()
        {
            _layoutPosted = false;
            var adapter = RawAdapter;
            RemoveAllViews();
            var old = new Dictionary<int, View>(_rowViews);
            _rowViews.Clear();
            int count = adapter?.Count ?? 0;
            for (int i = 0; i < count; i++)
            {
                old.TryGetValue(i, out var convert);
                if (convert != null && adapter.GetItemViewType(i) != (convert.GetTag(RowTypeKey) is { } t ? (int)t : 0)) convert = null;
                var row = adapter.GetView(i, convert, this);
                if (row == null) continue;
                row.SetTag(RowTypeKey, adapter.GetItemViewType(i));
                if (row.Parent is ViewGroup p) p.RemoveView(row);
                _rowViews[i] = row;
                AddView(row);
            }
            UpdateEmptyStatus();
            OnLaidOut();
        }

        private const int RowTypeKey = 0x7f0f0001;

        protected virtual void OnLaidOut() { }

        public int ItemCount => Count;

        public View GetItemView(int position)
        {
            if (_layoutPosted || (_rowViews.Count == 0 && Count > 0)) LayoutNow();
            return _rowViews.TryGetValue(position, out var v) ? v : null;
        }

        public bool TapItem(int position)
        {
            if (position < 0 || position >= Count || !IsShown || !Enabled) return false;
            var view = GetItemView(position);
            if (RawAdapter is IListAdapter la && !la.IsEnabled(position)) return false;
            // A row with its own click listener takes the tap itself (the list's item click does not fire).
            if (view != null && view.HasOnClickListeners) return view.Tap();
            return PerformItemClick(view, position, GetItemIdAtPosition(position));
        }

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (_itemClickListener != null) { _itemClickListener.OnItemClick(this, view, position, id); handled = true; }
            var h = ItemClick;
            if (h != null) { h(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }

        private sealed class AdapterObserver : DataSetObserver
        {
            private readonly AdapterView _view;
            public AdapterObserver(AdapterView view) { _view = view; }
            public override void OnChanged() => _view.RequestLayout();
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        private T _adapter;

        public virtual T Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;
                _adapter = value;
                OnAdapterChanged(old, value);
            }
        }

        protected internal override IAdapter RawAdapter => _adapter;
    }

    /// <summary>
    /// This enum defines no members, unlike Android's, which has Idle, TouchScroll and Fling.
    /// </summary>
    public enum ScrollState { }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        private IOnScrollListener _scrollListener;
        private int _firstVisible;

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>Host: how many rows a screen shows (what scroll listeners are told is visible).</summary>
        public static int RowsPerScreen { get; set; } = 10;

        public interface IOnScrollListener
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        public void SetOnScrollListener(IOnScrollListener listener) => _scrollListener = listener;

        protected override void OnLaidOut() => ReportScroll();

        /// <summary>
        /// The first visible row reported stays 0, as nothing here scrolls, and the visible count
        /// comes from RowsPerScreen rather than measured rows: 25 rows give first 0, visible 10,
        /// total 25; 4 rows give visible 4; no rows give first 0 and visible 0.
        /// </summary>
        private void ReportScroll()
        {
            int total = Count;
            _firstVisible = Math.Clamp(_firstVisible, 0, Math.Max(0, total - 1));
            int visible = Math.Min(RowsPerScreen, total - _firstVisible);
            _scrollListener?.OnScroll(this, _firstVisible, visible, total);
            Scroll?.Invoke(this, new ScrollEventArgs(this, _firstVisible, visible, total));
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int DividerHeight { get; set; }
    }
}
