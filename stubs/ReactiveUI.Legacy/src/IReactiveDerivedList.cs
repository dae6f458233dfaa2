// Stand-in for ReactiveUI's removed legacy collections: ReactiveUI.Legacy.IReactiveDerivedList<T>,
// the read-only list CreateDerivedCollection returns. It keeps following its source until it is
// disposed, and raises INotifyCollectionChanged / INotifyPropertyChanged as it changes.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ReactiveUI.Legacy
{
    public interface IReactiveDerivedList<T> : IReadOnlyList<T>, INotifyCollectionChanged, INotifyPropertyChanged, IDisposable
    {
    }
}
