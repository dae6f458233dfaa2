// Stand-in for ReactiveUI's removed legacy collections: ReactiveUI.Legacy.ReactiveList<T>, which no
// served ReactiveUI still ships. Only what the app calls: the two constructors, Add, Insert, Clear,
// the indexer, Count and enumeration (all from ObservableCollection<T>), and AddRange. The list
// raises INotifyCollectionChanged / INotifyPropertyChanged, so lists derived from it with
// CreateDerivedCollection follow its changes. Replace(old, new) comes from DynamicData's IList<T>
// extension, which sets the indexer and so raises a Replace change.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ReactiveUI.Legacy
{
    public class ReactiveList<T> : ObservableCollection<T>
    {
        public ReactiveList()
        {
        }

        /// <summary>
        /// Starts with a copy of the given items, in their order.
        /// </summary>
        public ReactiveList(IEnumerable<T> initialContents)
            : base(initialContents ?? Enumerable.Empty<T>())
        {
        }

        /// <summary>
        /// Appends the items in order and raises one Add change for the whole run (nothing is
        /// raised for an empty run).
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            var added = collection?.ToList() ?? new List<T>();
            if (added.Count == 0)
                return;

            CheckReentrancy();
            var startIndex = Items.Count;
            foreach (var item in added)
                Items.Add(item);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
        }
    }
}
