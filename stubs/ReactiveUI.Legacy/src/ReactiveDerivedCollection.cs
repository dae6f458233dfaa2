// Stand-in for ReactiveUI's removed legacy collections: the list behind IReactiveDerivedList<T>
// that CreateDerivedCollection returns. It mirrors its source through a selector and a filter and
// updates in step with the source's INotifyCollectionChanged events, on the thread that raises
// them. An item's selected value is made once, when the item enters the source (or on a reset),
// so a view model made by the selector stays the same object while its item stays in the source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ReactiveUI.Legacy
{
    /// <summary>
    /// Keeps one entry per source item beside the visible values, so each indexed source change
    /// becomes a single Add, Remove or Move on the visible list, placed by counting the included
    /// entries before the source index; a change that gives no index, or a reset, rebuilds both
    /// lists and raises Reset. Unlike ReactiveUI's derived collection, which can re-run the filter
    /// when a tracked item raises a change, this stub checks the filter only when an item enters
    /// the source or on a rebuild, so a later change inside an item never adds it or removes it
    /// here.
    /// </summary>
    internal sealed class ReactiveDerivedCollection<TSource, TValue> : IReactiveDerivedList<TValue>
    {
        private readonly IEnumerable<TSource> _source;
        private readonly Func<TSource, TValue> _selector;
        private readonly Func<TSource, bool> _filter;

        // One entry per source item, in source order: whether it passed the filter and, if so,
        // its selected value.
        private readonly List<Entry> _entries = new List<Entry>();

        // The visible values: the passing entries' values, in source order.
        private readonly List<TValue> _values = new List<TValue>();

        private INotifyCollectionChanged _notifier;

        public ReactiveDerivedCollection(IEnumerable<TSource> source, Func<TSource, TValue> selector, Func<TSource, bool> filter)
        {
            _source = source;
            _selector = selector;
            _filter = filter ?? (_ => true);

            Rebuild();

            _notifier = source as INotifyCollectionChanged;
            if (_notifier != null)
                _notifier.CollectionChanged += OnSourceChanged;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Count => _values.Count;

        public TValue this[int index] => _values[index];

        public IEnumerator<TValue> GetEnumerator() => _values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Stops following the source; the list keeps the values it has.
        /// </summary>
        public void Dispose()
        {
            if (_notifier != null)
            {
                _notifier.CollectionChanged -= OnSourceChanged;
                _notifier = null;
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0 && e.NewItems != null:
                    InsertSourceItems(e.NewStartingIndex, e.NewItems.Cast<TSource>().ToList());
                    break;

                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0 && e.OldItems != null:
                    RemoveSourceItems(e.OldStartingIndex, e.OldItems.Count);
                    break;

                case NotifyCollectionChangedAction.Replace when e.OldStartingIndex >= 0 && e.OldItems != null && e.NewItems != null:
                    RemoveSourceItems(e.OldStartingIndex, e.OldItems.Count);
                    InsertSourceItems(e.OldStartingIndex, e.NewItems.Cast<TSource>().ToList());
                    break;

                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0 && e.OldItems != null:
                    MoveSourceItems(e.OldStartingIndex, e.NewStartingIndex, e.OldItems.Count);
                    break;

                default:
                    // Reset, or a change that does not say where it happened: read the source again.
                    Rebuild();
                    RaiseCountChanged();
                    CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;
            }
        }

        private void Rebuild()
        {
            _entries.Clear();
            _values.Clear();
            foreach (var item in _source)
            {
                var entry = MakeEntry(item);
                _entries.Add(entry);
                if (entry.Included)
                    _values.Add(entry.Value);
            }
        }

        private Entry MakeEntry(TSource item)
        {
            return _filter(item) ? new Entry(true, _selector(item)) : new Entry(false, default);
        }

        // Where the value of the source entry at sourceIndex sits (or would sit) in _values.
        private int ValueIndexAt(int sourceIndex)
        {
            var index = 0;
            for (var i = 0; i < sourceIndex && i < _entries.Count; i++)
            {
                if (_entries[i].Included)
                    index++;
            }
            return index;
        }

        private void InsertSourceItems(int sourceIndex, IList<TSource> items)
        {
            sourceIndex = Math.Min(sourceIndex, _entries.Count);
            var valueIndex = ValueIndexAt(sourceIndex);
            var added = new List<TValue>();

            foreach (var item in items)
            {
                var entry = MakeEntry(item);
                _entries.Insert(sourceIndex++, entry);
                if (entry.Included)
                    added.Add(entry.Value);
            }

            if (added.Count == 0)
                return;

            _values.InsertRange(valueIndex, added);
            RaiseCountChanged();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, valueIndex));
        }

        private void RemoveSourceItems(int sourceIndex, int count)
        {
            var valueIndex = ValueIndexAt(sourceIndex);
            var removed = new List<TValue>();

            for (var i = 0; i < count && sourceIndex < _entries.Count; i++)
            {
                var entry = _entries[sourceIndex];
                _entries.RemoveAt(sourceIndex);
                if (entry.Included)
                    removed.Add(entry.Value);
            }

            if (removed.Count == 0)
                return;

            _values.RemoveRange(valueIndex, removed.Count);
            RaiseCountChanged();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, valueIndex));
        }

        private void MoveSourceItems(int oldSourceIndex, int newSourceIndex, int count)
        {
            var oldValueIndex = ValueIndexAt(oldSourceIndex);
            var moving = _entries.GetRange(oldSourceIndex, Math.Min(count, _entries.Count - oldSourceIndex));
            _entries.RemoveRange(oldSourceIndex, moving.Count);
            var movedValues = moving.Where(x => x.Included).Select(x => x.Value).ToList();
            if (movedValues.Count > 0)
                _values.RemoveRange(oldValueIndex, movedValues.Count);

            newSourceIndex = Math.Min(newSourceIndex, _entries.Count);
            var newValueIndex = ValueIndexAt(newSourceIndex);
            _entries.InsertRange(newSourceIndex, moving);
            if (movedValues.Count == 0)
                return;

            _values.InsertRange(newValueIndex, movedValues);
            if (oldValueIndex != newValueIndex)
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, movedValues, newValueIndex, oldValueIndex));
        }

        private void RaiseCountChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        }

        private readonly struct Entry
        {
            public Entry(bool included, TValue value)
            {
                Included = included;
                Value = value;
            }

            public bool Included { get; }

            public TValue Value { get; }
        }
    }
}
