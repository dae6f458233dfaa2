/*
 * Exposes a read-only, main-thread-bound collection of view models built from DTOs, backed either
 * by a keyed DynamicData cache or by a plain list, depending on the constructor used. Each DTO
 * passes through the converter, and through a sort when a comparer is given, before reaching
 * Items. A subscription on Items.Count keeps IsEmpty in step and sets IsDataLoaded once items
 * appear. The mutating methods lower IsDataLoaded before changing the source and raise
 * CollectionChanged afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace CaldaTia.Core.Common
{
    public class DynamicList<TViewModel, TDto> : ReactiveObject, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        
        private SourceCache<TDto, string> _sourceCache;

        private SourceList<TDto> _sourceList;
        
        public ReadOnlyObservableCollection<TViewModel> Items;

        [Reactive]
        public bool IsDataLoaded { get; set; }

        [Reactive]
        public bool IsEmpty { get; protected set; }
        
        /// <summary>
        /// In the cache-backed form the identifier gives each DTO's key, so adding a DTO whose key
        /// is already present updates that entry instead of adding a second one.
        /// </summary>
        public DynamicList(Func<TDto, string> identifier, Func<TDto, TViewModel> converter,
            IComparer<TViewModel> comparer = null)
        {
            _sourceCache = new SourceCache<TDto, string>(identifier);

            if (comparer != null)
            {
                _sourceCache.Connect()
                    .Transform(converter)
                    .Sort(comparer)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Bind(out Items)
                    .Subscribe();
            }
            else
            {
                _sourceCache.Connect()
                    .Transform(converter)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Bind(out Items)
                    .Subscribe();
            }
            
            // Items changes arrive through the main-thread scheduler, so these flags follow after
            // that hop; a count of zero never sets IsDataLoaded here, which is why the mutating
            // methods set it themselves in that case.
            this.WhenAnyValue(x => x.Items.Count)
                .Subscribe(count =>
                {
                    if (count == 0 && !IsEmpty)
                    {
                        IsEmpty = true;
                    }
                    else if (count > 0 && IsEmpty)
                    {
                        IsEmpty = false;
                    }
                    
                    if (count > 0)
                        IsDataLoaded = true;
                });
        }
        
        /// <summary>
        /// The list-backed form has no keys, so duplicates are kept and Remove throws.
        /// </summary>
        public DynamicList(Func<TDto, TViewModel> converter, IComparer<TViewModel> comparer = null)
        {
            _sourceList = new SourceList<TDto>();
            
            if (comparer != null)
            {
                _sourceList.Connect()
                    .Transform(converter)
                    .Sort(comparer)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Bind(out Items)
                    .Subscribe();
            }
            else
            {
                _sourceList.Connect()
                    .Transform(converter)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Bind(out Items)
                    .Subscribe();
            }
            
            this.WhenAnyValue(x => x.Items.Count)
                .Subscribe(count =>
                {
                    if (count == 0 && !IsEmpty)
                    {
                        IsEmpty = true;
                    }
                    else if (count > 0 && IsEmpty)
                    {
                        IsEmpty = false;
                    }
                    
                    if (count > 0)
                        IsDataLoaded = true;
                });
        }

        public void ResetAndAddRange(IEnumerable<TDto> data)
        {
            IsDataLoaded = false;
            IsEmpty = true;

            // Holds back this object's property-change notifications while both sources are
            // cleared.
            using (SuppressChangeNotifications())
            {
                _sourceCache?.Clear();
                _sourceList?.Clear();
            }
            
            // With null or empty data nothing reaches Items, so the count subscription would not
            // mark the load as finished; it is set here instead.
            if (data != null && data.Count() > 0)
            {
                _sourceCache?.AddOrUpdate(data);
                _sourceList?.AddRange(data);
            }
            else
            {
                IsDataLoaded = true;
            }
            
            // Raised with a null sender and null arguments, so handlers learn only that something
            // changed.
            CollectionChanged?.Invoke(null, null);
        }
        
        public void AddRange(IEnumerable<TDto> data)
        {
            IsDataLoaded = false;

            if (data != null && data.Count() > 0)
            {
                // In the list-backed form countBefore is null and the check below is skipped. In
                // the cache form, a cache of 3 receiving 2 DTOs whose keys already exist stays at
                // 3, Items.Count does not change, and IsDataLoaded is set here because the
                // subscription would not fire.
                var countBefore = _sourceCache?.Count;
                _sourceCache?.AddOrUpdate(data);
                _sourceList?.AddRange(data);
                if (_sourceCache != null && _sourceCache.Count == countBefore)
                    IsDataLoaded = true;
                CollectionChanged?.Invoke(null, null);   
            }
            else
            {
                IsDataLoaded = true;
            }
        }
        
        public void Remove(string key)
        {
            if (_sourceList != null)
            {
                throw new NotSupportedException("Underlying list is a SourceList and doesnot support removing item with a key.");   
            }
            
            if (!string.IsNullOrWhiteSpace(key))
            {
                // If the key is absent the count is unchanged, and if the last item was removed
                // the count is 0; the subscription sets IsDataLoaded in neither case, so it is set
                // here.
                var countBefore = _sourceCache.Count;
                IsDataLoaded = false;
                _sourceCache.Remove(key);
                if (_sourceCache.Count == countBefore || _sourceCache.Count == 0)
                    IsDataLoaded = true;
                CollectionChanged?.Invoke(null, null);
            }
        }

        public void Clear()
        {
            // Does nothing when both sources are already empty; otherwise IsDataLoaded stays false
            // after clearing until a later add brings items back.
            if (_sourceCache?.Count > 0 || _sourceList?.Count > 0)
            {
                IsDataLoaded = false;
                _sourceCache?.Clear();
                _sourceList?.Clear();
                CollectionChanged?.Invoke(null, null);
            }
        }
        
        /// <summary>
        /// Returns a snapshot array of matching DTOs, so later changes to the source do not alter
        /// the result.
        /// </summary>
        public IEnumerable<TDto> FilterItems(Func<TDto, bool> func)
        {
            if (_sourceCache != null)
                return _sourceCache.Items.Where(func).ToArray();
            if (_sourceList != null)
                return _sourceList.Items.Where(func).ToArray();
            return null;
        }
    }
}
