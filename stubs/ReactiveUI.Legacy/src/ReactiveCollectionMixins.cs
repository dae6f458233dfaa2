// Stand-in for ReactiveUI's removed legacy collections: the CreateDerivedCollection extension
// (ReactiveUI.Legacy), with the parameters the app passes: a selector and an optional filter.
using System;
using System.Collections.Generic;

namespace ReactiveUI.Legacy
{
    public static class ReactiveCollectionMixins
    {
        /// <summary>
        /// A read-only list of selector(x) for each x of the source that passes the filter (all
        /// of them when filter is null), in the source's order. When the source raises
        /// INotifyCollectionChanged (ReactiveList, ObservableCollection, ReadOnlyObservableCollection,
        /// another derived list) the derived list follows its adds, removes, replaces, moves and
        /// resets; a plain enumerable is read once.
        /// </summary>
        public static IReactiveDerivedList<TNew> CreateDerivedCollection<T, TNew>(
            this IEnumerable<T> source,
            Func<T, TNew> selector,
            Func<T, bool> filter = null)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (selector == null) throw new ArgumentNullException(nameof(selector));
            return new ReactiveDerivedCollection<T, TNew>(source, selector, filter);
        }
    }
}
