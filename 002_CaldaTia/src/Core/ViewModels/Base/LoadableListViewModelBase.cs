/*
 * Base view model for a list that is loaded, searched and refreshed. LoadCommand fetches items
 * through the subclass's GetItemsAsync and replaces the contents of a keyed SourceCache. In
 * SetUpDynamicData mode, DynamicData projects that cache into the bound Items collection on the
 * main thread. IsLoading, IsRefreshing, IsDataLoaded, IsEmpty, IsErrored and
 * IsZeroStateViewVisible are derived from command execution and item counts, so a view can choose
 * between list, spinner, error and zero states. A subclass must call SetUpDynamicData or
 * SetUpInternalData before the first load, because every non-null load reads and writes
 * InternalItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using static System.String;

namespace CaldaTia.Core.ViewModels.Base
{
    public abstract class LoadableListViewModelBase<TViewModel, TItem> : ViewModelBase, ISupportCancellation, ILoadableListViewModel<TItem> where TItem : class
    {
        /// <summary>
        /// Implemented by subclasses to fetch one load's items; returning null marks the list
        /// errored rather than empty, while a thrown exception reaches
        /// LoadCommand.ThrownExceptions.
        /// </summary>
        protected abstract Task<IEnumerable<TItem>> GetItemsAsync(CancellationToken ct);
        /// <summary>
        /// Keyed by the identifier passed to the setup method, so incoming items with the same key
        /// replace each other instead of appearing twice.
        /// </summary>
        protected SourceCache<TItem, string> InternalItems;

        /// <summary>
        /// Assigned only by Bind in SetUpDynamicData, so it stays null in internal-only mode.
        /// </summary>
        public ReadOnlyObservableCollection<TViewModel> Items;
        public bool OnlyRestrictedItems { get; set; }

        /// <summary>
        /// Reads Cts, which stays null until the first LoadCommand run creates it.
        /// </summary>
        protected CancellationToken CancellationToken => Cts.Token;

        public CancellationTokenSource Cts { get; protected set; }

        [Reactive] protected bool SearchDisabled { get; set; }

        [Reactive] public bool IsZeroStateViewVisible { get; set; }

        [Reactive] public bool IsErrored { get; private set; }

        public ReactiveCommand<Unit, IEnumerable<TItem>> LoadCommand { get; }
        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

        [Reactive] public bool AllDataLoaded { get; set; }

        [Reactive] public string SearchTerm { get; set; }

        [Reactive] public bool IsLoading { get; set; }

        [Reactive] public int PageNumber { get; set; }

        [Reactive] public int NumberOfRows { get; set; }

        [Reactive] public string NextLink { get; set; }

        [Reactive] public bool IsRefreshing { get; set; }

        [Reactive] public bool IsDataLoaded { get; set; }

        [Reactive] public bool IsEmpty { get; protected set; }

        private bool internalOnlyMode;

        protected LoadableListViewModelBase()
        {
            SearchTerm = Empty;

            RefreshCommand = CheckedCommand.Create(Refresh);

            // The zero state shows only once loading has finished with a created but empty cache;
            // while InternalItems is null it stays hidden.
            this.WhenAnyValue(x => x.IsDataLoaded)
                .Subscribe(loaded =>
                {
                    IsZeroStateViewVisible = loaded && InternalItems != null && InternalItems.Count == 0;
                });

            // Each run resets the status flags and creates a fresh token source, so a later Cancel
            // affects only this run's GetItemsAsync call.
            LoadCommand = CheckedCommand.CreateFromTask(async () =>
            {
                IsDataLoaded = false;
                IsErrored = false;
                AllDataLoaded = false;
                Cts = new CancellationTokenSource(TimeSpan.FromSeconds(20000));
                var items = await GetItemsAsync(CancellationToken);
                TransferResultsToInternalItems(items);
                return items;
            });

            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x =>
                {
                    Dbg.Write($"IsLoading: {x} | {GetType().Name}");
                    IsLoading = x;
                });

            this.WhenAnyObservable(x => x.RefreshCommand.IsExecuting)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x =>
                {
                    // This subscription only ever clears IsRefreshing; ExecuteRefreshCommand sets
                    // it, so a refresh started with enableRefreshing false never shows the
                    // indicator.
                    if (!x) IsRefreshing = x;
                });

            // A failed load still counts as loaded, so the view leaves the loading state and can
            // show the error.
            LoadCommand.ThrownExceptions.Subscribe(x =>
            {
                IsErrored = true;
                IsDataLoaded = true;
            });

            // Skip(1) ignores the initial empty term set above, Throttle waits for a pause of
            // SearchThrottleTime milliseconds, and DistinctUntilChanged drops a term equal to the
            // previous one; any running load is cancelled before the new search starts.
            this.WhenAnyValue(x => x.SearchTerm)
                .Skip(1)
                .Throttle(TimeSpan.FromMilliseconds(NetworkConstants.SearchThrottleTime), RxApp.TaskpoolScheduler)
                .DistinctUntilChanged()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    if (SearchDisabled) 
                        return;

                    if (IsLoading)
                        Cancel();

                    LoadCommand.ExecuteCommand();
                });
        }

        /// <summary>
        /// Sets up DynamicData to populate the Items collection.
        /// </summary>
        /// <param name="identifier">A func to see how the objects should be identified</param>
        /// <param name="converter">A func to actually do the conversion between the model and the view model</param>
        /// <param name="comparer">Optional comparer if you want to sort the objects somehow</param>
        protected void SetUpDynamicData(Func<TItem, string> identifier, Func<TItem, TViewModel> converter, IComparer<TViewModel> comparer = null)
        {
            InternalItems = new SourceCache<TItem, string>(identifier);

            // The two pipelines differ only by Sort: with a comparer, Items follows its order.
            if (comparer != null)
            {
                InternalItems.Connect()
                             .Transform(converter)
                             .Sort(comparer)
                             .ObserveOn(RxApp.MainThreadScheduler)
                             .Bind(out Items)
                             .Subscribe();
            }
            else
            {
                InternalItems.Connect()
                             .Transform(converter)
                             .ObserveOn(RxApp.MainThreadScheduler)
                             .Bind(out Items)
                             .Subscribe();
            }

            // IsEmpty follows the bound count but is left unchanged while errored, so an error
            // does not also show as empty. In this mode a non-empty load gets IsDataLoaded only
            // from here, because TransferResultsToInternalItems sets it just for empty results or
            // internal-only mode.
            this.WhenAnyValue(x => x.Items.Count)
                .Subscribe(count =>
                {
                    if (!IsErrored)
                    {
                        if (count == 0 && !IsEmpty)
                        {
                            IsEmpty = true;
                        }
                        else if (count > 0 && IsEmpty)
                        {
                            IsEmpty = false;
                        }
                    }

                    if (count > 0)
                        IsDataLoaded = true;
                });
        }

        /// <summary>
        /// Internal-only mode creates no Items projection, so TransferResultsToInternalItems sets
        /// IsDataLoaded itself after adding results.
        /// </summary>
        protected void SetUpInternalData(Func<TItem, string> identifier)
        {
            InternalItems = new SourceCache<TItem, string>(identifier);
            internalOnlyMode = true;
        }

        /// <summary>
        /// Ignored while a load runs; otherwise the previous token is cancelled before starting.
        /// </summary>
        public void ExecuteLoadCommand()
        {
            if (IsLoading)
                return;

            Cancel();
            LoadCommand.ExecuteCommand();
        }

        /// <summary>
        /// Passing false runs the refresh without showing the refresh indicator; Refresh then
        /// cancels, resets paging and reloads.
        /// </summary>
        public void ExecuteRefreshCommand(bool enableRefreshing = true)
        {
            if (IsLoading || IsRefreshing)
                return;

            IsRefreshing = enableRefreshing;
            Cancel();
            RefreshCommand.ExecuteCommand();
        }

        public async Task RemoveItemAsync<T>(string key, T deleteFunctionParameter,
            Func<T, Task> deleteFunction)
        {
            if (!IsNullOrWhiteSpace(key))
            {
                // Set again once the removal finishes or fails, so the zero state is re-evaluated.
                // If deleteFunction throws, the item stays in the cache.
                IsDataLoaded = false;

                try
                {
                    if (deleteFunction != null)
                    {
                        await deleteFunction(deleteFunctionParameter);
                    }

                    // Reached only after deleteFunction completes, or directly when no
                    // deleteFunction is given.
                    InternalItems.Remove(key);
                }
                finally
                {
                    IsDataLoaded = true;
                }
            }
        }

        public void Cancel()
        {
            // Does nothing before the first load, while Cts is still null.
            Cts?.Cancel();
        }

        protected virtual void OnLoaded() { }

        protected virtual void Refresh()
        {
            Cancel();
            // PageNumber returns to 0 so the next GetItemsAsync starts from the first page.
            ResetPageNumber();
            LoadCommand.ExecuteCommand();
        }

        protected void ResetPageNumber()
        {
            PageNumber = 0;
        }

        private void TransferResultsToInternalItems(IEnumerable<TItem> results)
        {
            // Dropping the flag first means the later true is a real change, which re-runs the
            // zero-state subscription.
            if (IsDataLoaded)
                IsDataLoaded = false;

            if (results == null)
            {
                IsErrored = true;
                IsDataLoaded = true;
                return;
            }

            // SuppressChangeNotifications silences this view model's property notifications during
            // the clear; the cache's removals travel in its own change set.
            using (SuppressChangeNotifications())
            {
                if (InternalItems.Count > 0)
                {
                    InternalItems.Clear();
                }
            }

            // Results replace the cache wholesale: a load of 3 after a load of 5 leaves exactly
            // those 3. An empty result sets the loaded and zero-state flags directly, because the
            // count subscription only sets IsDataLoaded for counts above zero.
            if (results.Count() > 0)
            {
                InternalItems.AddOrUpdate(results.ToList());
                if (internalOnlyMode) 
                    IsDataLoaded = true;
            }
            else
            {
                IsDataLoaded = true;
                IsZeroStateViewVisible = true;
            }

            // Runs after every non-null result, once the cache holds the new items.
            OnLoaded();
        }
    }
}
