// Stand-in for AndroidX.ViewPager.Widget (Xamarin.AndroidX.ViewPager): ViewPager and PagerAdapter. The
// pager instantiates the current page and OffscreenPageLimit pages either side through its adapter
// (on the next main-loop turn after the adapter is set or changes); SetCurrentItem raises
// PageSelected. The Device swipes with SwipeTo(position) (refused when OnTouchEvent says so).
using System;
using Android.Content;
using Android.Database;
using Android.Host;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        private readonly List<DataSetObserver> _observers = new();

        protected PagerAdapter() { }

        public abstract int Count { get; }
        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => GetPageTitle(position) is { } s ? new Android.Text.SpannableString(s) : null;
        public virtual string GetPageTitle(int position) => null;

        public void RegisterDataSetObserver(DataSetObserver observer) => _observers.Add(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => _observers.Remove(observer);
        public virtual void NotifyDataSetChanged() { foreach (var o in _observers.ToArray()) o.OnChanged(); }
    }

    public class ViewPager : ViewGroup, IItemsView
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;

        private PagerAdapter _adapter;
        private int _current;
        private int _offscreenLimit = 1;
        private bool _populatePosted;
        private readonly SortedDictionary<int, Java.Lang.Object> _items = new();
        private readonly List<IOnPageChangeListener> _listeners = new();
        private Observer _observer;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IOnPageChangeListener
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class PageScrolledEventArgs : EventArgs
        {
            public PageScrolledEventArgs(int position, float positionOffset, int positionOffsetPixels) { Position = position; PositionOffset = positionOffset; PositionOffsetPixels = positionOffsetPixels; }
            public int Position { get; }
            public float PositionOffset { get; }
            public int PositionOffsetPixels { get; }
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams() : base(MatchParent, MatchParent) { }
            public bool IsDecor;
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrolledEventArgs> PageScrolled;

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => _listeners.Add(listener);

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    if (_observer != null) _adapter.UnregisterDataSetObserver(_observer);
                    _adapter.StartUpdate(this);
                    foreach (var kv in _items.ToArray()) _adapter.DestroyItem(this, kv.Key, kv.Value);
                    _adapter.FinishUpdate(this);
                    _items.Clear();
                    // Every child view is removed here, decor views included, whereas AndroidX
                    // keeps decor views when the adapter changes.
                    RemoveAllViews();
                }
                _adapter = value;
                _current = 0;
                if (_adapter != null)
                {
                    _adapter.RegisterDataSetObserver(_observer ??= new Observer(this));
                    PostPopulate();
                }
                OnAdapterChangedInternal();
            }
        }

        internal virtual void OnAdapterChangedInternal() { }

        public int OffscreenPageLimit
        {
            get => _offscreenLimit;
            set { _offscreenLimit = Math.Max(1, value); if (_adapter != null) PostPopulate(); }
        }

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// smoothScroll is not used: the pages are populated at once with no scroll animation,
        /// whereas AndroidX animates the move when it is true.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null || _adapter.Count <= 0) return;
            item = Math.Clamp(item, 0, _adapter.Count - 1);
            if (item == _current && _items.Count > 0) return;
            bool changed = item != _current;
            _current = item;
            Populate();
            if (changed) DispatchPageSelected(item);
        }

        private void DispatchPageSelected(int position)
        {
            foreach (var l in _listeners.ToArray()) l.OnPageSelected(position);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
        }

        private void PostPopulate()
        {
            if (_populatePosted) return;
            _populatePosted = true;
            MainLoop.Current.Post(Populate);
        }

        private void Populate()
        {
            _populatePosted = false;
            if (_adapter == null) return;
            int count = _adapter.Count;
            _adapter.StartUpdate(this);
            foreach (var kv in _items.ToArray())
            {
                if (kv.Key >= count || Math.Abs(kv.Key - _current) > _offscreenLimit)
                {
                    _items.Remove(kv.Key);
                    _adapter.DestroyItem(this, kv.Key, kv.Value);
                }
            }
            for (int i = Math.Max(0, _current - _offscreenLimit); i <= Math.Min(count - 1, _current + _offscreenLimit); i++)
                if (!_items.ContainsKey(i)) _items[i] = _adapter.InstantiateItem(this, i);
            if (_items.TryGetValue(_current, out var primary)) _adapter.SetPrimaryItem(this, _current, primary);
            _adapter.FinishUpdate(this);
            // Scroll callbacks fire once per populate with a zero offset, while AndroidX reports
            // each scroll step with its true offset.
            foreach (var l in _listeners.ToArray()) l.OnPageScrolled(_current, 0, 0);
            PageScrolled?.Invoke(this, new PageScrolledEventArgs(_current, 0, 0));
        }

        private void DataSetChanged()
        {
            _adapter.StartUpdate(this);
            foreach (var kv in _items.ToArray())
            {
                // Only PositionNone is acted on: a page given a new position stays under its old
                // key here, whereas AndroidX moves it, and moves the current item with it when it
                // was the current page.
                var pos = _adapter.GetItemPosition(kv.Value);
                if (pos == PagerAdapter.PositionNone)
                {
                    _items.Remove(kv.Key);
                    _adapter.DestroyItem(this, kv.Key, kv.Value);
                }
            }
            _adapter.FinishUpdate(this);
            if (_current >= _adapter.Count) _current = Math.Max(0, _adapter.Count - 1);
            PostPopulate();
        }

        /// <summary>Host: the view of a page, or null if it is not instantiated.</summary>
        public View GetPageView(int position)
        {
            if (_populatePosted) Populate();
            if (_adapter == null || !_items.TryGetValue(position, out var obj)) return null;
            return Children.FirstOrDefault(c => _adapter.IsViewFromObject(c, obj));
        }

        public int ItemCount => _adapter?.Count ?? 0;
        public View GetItemView(int position) => GetPageView(position);
        public bool TapItem(int position) { SetCurrentItem(position, true); return true; }

        /// <summary>
        /// Fixed answers: every touch is taken and none is intercepted, while AndroidX decides from
        /// the drag in progress.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e) => true;
        public override bool OnInterceptTouchEvent(MotionEvent ev) => false;

        private sealed class Observer : DataSetObserver
        {
            private readonly ViewPager _pager;
            public Observer(ViewPager pager) { _pager = pager; }
            public override void OnChanged() => _pager.DataSetChanged();
        }
    }
}
