using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Legacy;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using DynamicData;

namespace CaldaTia.Core.ViewModels.Base
{
                /// <summary>
                /// Base for a searchable, pageable list whose rows live in InternalItems and are
                /// filled by the subclass's GetItems.
                /// </summary>
                public abstract class LoadableListDtoViewModelBase<TItem> : ViewModelBase, ISupportCancellation
                        where TItem : class
    {
        protected LoadableListDtoViewModelBase()
        {
            InternalItems = new ReactiveList<TItem>();

            SearchTerm = string.Empty;

            RefreshCommand = ReactiveCommand.CreateFromTask(Refresh);

            this.WhenAnyValue(x => x.IsDataLoaded)
                .Subscribe(x =>
                {
                    // Zero state shows only once loading has finished with no rows, so it stays
                    // hidden while a load is in flight.
                    IsZeroStateViewVisible = InternalItems.Count == 0 && x;
                });

                        LoadCommand = ReactiveCommand.CreateFromTask(
                async () =>
                {
                    IsDataLoaded = false;

                    // A row refresh keeps the error, all-data and has-run flags so the list around
                    // the refreshed rows keeps its footer and state.
                    if (RefreshAtRow == null)
                    {
                        IsErrored = false;
                        ShowAllDataLoad = false;
                        AllDataLoaded = false;

                        LoadCommandHasRun = false;
                    }

                    // Each load gets a new source, so Cancel only reaches the load that is
                    // currently running.
                    Cts = new CancellationTokenSource(TimeSpan.FromSeconds(20000));

                    var items = await GetItems(CancellationToken);

                    TransferResultsToInteralItems(items);

                    IsDataLoaded = true;

                    return items;
                });

                        LoadCommand
                                .IsExecuting
                                .ObserveOn(RxApp.MainThreadScheduler)
                                .Subscribe(
                x =>
                {
                    Dbg.Write($"IsLoading: {x} | {GetType().Name}");
                    IsLoading = x;
                });

                        RefreshCommand
                                .IsExecuting
                                .ObserveOn(RxApp.MainThreadScheduler)
                                .Subscribe(
                x =>
                {
                    // Only the end of a refresh is mirrored here; ExecuteRefreshCommand sets the
                    // true value itself so callers can refresh without a spinner.
                    if (x == false)
                        IsRefreshing = x;
                });

            // A failed load still counts as loaded and run, so views leave their loading state and
            // can show the error.
            LoadCommand.ThrownExceptions.Subscribe(x =>
            {
                LoadCommandHasRun = true;
                IsErrored = true;
                IsDataLoaded = true;
            });

                        // Skip(1) ignores the initial empty term set in the constructor; the 250
                        // ms throttle and DistinctUntilChanged stop a reload on every keystroke or
                        // repeat value.
                        this.WhenAnyValue(x => x.SearchTerm)
                                .Skip(1)
                                .Throttle(TimeSpan.FromMilliseconds(NetworkConstants.SearchThrottleTime), RxApp.TaskpoolScheduler)
                                .DistinctUntilChanged()
                                .ObserveOn(RxApp.MainThreadScheduler)
                                .Subscribe(x =>
                {
                    if (SearchDisabled)
                        return;

                    // A new search cancels a running load so older results don't land after newer
                    // ones.
                    if (IsLoading)
                        Cancel();

                    LoadCommand.ExecuteCommand();
                });
        }

        public readonly ReactiveList<TItem> InternalItems;

        protected abstract Task<IEnumerable<TItem>> GetItems(CancellationToken ct);

        protected CancellationToken CancellationToken => Cts.Token;

        public CancellationTokenSource Cts { get; protected set; }

        /// <summary>
        /// This is needed sometimes to prevent a pagelist getting reloaded after search is reset
        /// </summary>
        [Reactive] protected bool SearchDisabled { get; set; }

        /// <summary>
        /// This used to be done in the load command but was getting set too late in doing so
        /// So we need to do it on business init/reset
        /// HOW TO USE:
        /// In your custom rendering condition, you must place LoadCommandHasRun last, so that you'll
        /// know if it's ok to check for if there are no items.  Otherwise the zero state
        /// will flicker on while items are loading.
        /// </summary>
        [Reactive] public bool LoadCommandHasRun { get; private set; }

        /// <summary>
        /// This is the zero state view flag
        /// </summary>
        [Reactive] public bool IsZeroStateViewVisible { get; set; }

        [Reactive] public bool IsSwipeDownRefresh { get; set; }

        /// <summary>
        /// This indicates that the load command errored
        /// </summary>
        [Reactive] public bool IsErrored { get; private set; }



        /// <summary>
        /// You can use this to conditionally RE-LOAD a row of data, if you specify a row, then it
        /// should identify whether you're trying to refresh data beyond the front page, if so it should
        /// make a load call, and return more data at the row specified
        /// </summary>
        public int? RefreshAtRow { get; set; }

        /// <summary>
        /// This is the equivalent of the "load all jobs" operation
        /// </summary>
        public ReactiveCommand<Unit, IEnumerable<TItem>> LoadCommand { get; }

        /// <summary>
        /// This is the equivalent of the "refresh from top" command for pulling down from top.
        /// </summary>
        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }


        /// <summary>
        /// This indicates that the lazy loader should load all jobs, normally you'll set it to true
        /// once a call has been made to load the first page
        /// </summary>
        [Reactive] public bool ShowAllDataLoad { get; set; }

        /// <summary>
        /// This indicates that all data has been pulled from the back end, once you reach all data pulled
        /// you can add a footer to your view that indicates there are no more jobs loaded.
        /// </summary>
        [Reactive] public bool AllDataLoaded { get; set; }

        /// <summary>
        /// This is the search term
        /// </summary>
        [Reactive] public string SearchTerm { get; set; }

        /// <summary>
        /// This is an event for lazy loading
        /// </summary>
        [Reactive] public bool IsLoading { get; set; }

        /// <summary>
        /// Page number used for querying
        /// </summary>
        [Reactive] public int PageNumber { get; set; }

        /// <summary>
        /// This means to load this many rows per query
        /// </summary>
        [Reactive] public int NumberOfRows { get; set; }

        [Reactive] public bool IsRefreshing { get; set; }

        /// <summary>
        /// This indicates when initial data load is complete, it is used for ActualView chaining
        /// </summary>
        [Reactive] public bool IsDataLoaded { get; set; }

        /// <summary>
        /// Reloads the whole list from the start; it is ignored while a load is running and clears
        /// any pending row refresh.
        /// </summary>
        public void ExecuteLoadCommand()
        {
            if (IsLoading)
                return;

            Cancel();

            RefreshAtRow = null;
            LoadCommand.ExecuteCommand();
        }

        /// <summary>
        /// Ignored while loading or refreshing, so pull-to-refresh can't stack requests.
        /// </summary>
        public void ExecuteRefreshCommand(bool enableRefreshing = true)
        {
            if (IsLoading || IsRefreshing)
                return;

            IsRefreshing = enableRefreshing;

            Cancel();

            RefreshCommand.ExecuteCommand();
        }

        public void Cancel()
        {
            Cts?.Cancel();
        }

        protected virtual void OnLoaded()
        {
        }

        protected virtual async Task Refresh()
        {
            Cancel();

            if (RefreshAtRow == null)
                PageNumber = 0;
            else
            {
                // Integer division picks the page holding the row, e.g. row 45 with 20 rows per
                // page gives page 2. NumberOfRows must not be zero here.
                PageNumber = RefreshAtRow.Value / NumberOfRows;

                Dbg.Write($"Refresh at row: {RefreshAtRow.Value} PageNumber {PageNumber}");
            }

            LoadCommand.ExecuteCommand();
        }

        protected void ResetPageNumber()
        {
            if (RefreshAtRow == null)
                PageNumber = 0;
        }

        /// <summary>
        /// Rows with a known id replace the old row in place; new rows are inserted one after
        /// another starting at RefreshAtRow, keeping the order the results came in.
        /// </summary>
        private void MergeItems(IEnumerable<TItem> results)
        {
            var i = RefreshAtRow.GetValueOrDefault();
            foreach(var item in results)
            {
                // Each item must carry an id, since .Value is read directly.
                var id = DtoIdHelper.GetId(item).Value;

                var existingItem = InternalItems.FirstOrDefault(x => DtoIdHelper.GetId(x).Value == id);
                if(existingItem == null)
                {
                    InternalItems.Insert(i, item);
                    ++i;
                }
                else
                {
                    InternalItems.Replace(existingItem, item);
                }
            }
        }

        private void TransferResultsToInteralItems(IEnumerable<TItem> results)
        {
            // Null results mean the fetch failed; the current rows are left as they are.
            if (results == null)
            {
                IsErrored = true;
                LoadCommandHasRun = true;
                return;
            }

            // Merging needs ids, so types without one fall through to a full replace even for a
            // row refresh.
            if(RefreshAtRow.HasValue && DtoIdHelper.HasId<TItem>())
            {
                MergeItems(results);
                // The row refresh is used once; the next load is a full load again.
                RefreshAtRow = null;
                return;
            }

            InternalItems.Clear();
            // Null rows are dropped before display.
            results = results.Where(r => r != null);
            InternalItems.AddRange(results);

            OnLoaded();

            // The end-of-data footer only shows after a full load.
            if (AllDataLoaded)
                ShowAllDataLoad = true;

            // Set last so views that check it after the item count never see an empty list
            // mid-load.
            LoadCommandHasRun = true;
        }
    }
}
