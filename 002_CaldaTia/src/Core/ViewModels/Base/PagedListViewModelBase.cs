/*
 * Adds page-by-page loading on top of the loadable list base. LoadMoreCommand fetches a batch
 * through the subclass's GetMoreItems and merges it into InternalItems. After each fetch,
 * subclasses call SetupLoadMore or SetupLoadMoreFromResult, which either advances PageNumber or
 * sets AllDataLoaded to stop further fetches. ExecuteLoadMore is the entry point: it recomputes
 * PageNumber from the number of items already held, and it runs only when no load, refresh or
 * earlier load-more is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CaldaTia.Core.Common;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.ViewModels.Base
{
    public abstract class PagedListViewModelBase<TViewModel, TItem> :
        LoadableListViewModelBase<TViewModel, TItem>, IPagingViewModel<TItem>, ILoadableListViewModel<TItem>, ILoadMore
        where TItem : class
    {
        /// <summary>
        /// Subclasses fetch the page given by PageNumber and NumberOfRows here, using the token
        /// passed in, which is read just after Cts has been replaced.
        /// </summary>
        protected abstract Task<IEnumerable<TItem>> GetMoreItems(CancellationToken ct);

        [Reactive]
        public ReactiveCommand<Unit, IEnumerable<TItem>> LoadMoreCommand { get; set; }

        public bool IsMoreLoading => _isMoreLoading.Value;

        private readonly ObservableAsPropertyHelper<bool> _isMoreLoading;

        protected PagedListViewModelBase()
        {
            NumberOfRows = 50;
            PageNumber = 0;

            LoadMoreCommand =
                CheckedCommand.CreateFromTask(
                    async () =>
                    {
                        IsDataLoaded = false;

                        // Once AllDataLoaded is set, an empty list comes back without a fetch, so
                        // the subscriber adds nothing.
                        if (AllDataLoaded)
                        {
                            return new List<TItem>();
                        }

                        // Each run gets a new source that cancels itself after
                        // NetworkConstants.NetworkWaitTime.
                        Cts = new CancellationTokenSource(NetworkConstants.NetworkWaitTime);

                        return await GetMoreItems(CancellationToken);
                    });

            LoadMoreCommand
                .Log(this, "Load more finished ....")
                .Subscribe(results =>
                {
                    // A null batch is ignored; a non-null batch is merged into InternalItems.
                    if (results != null)
                    {
                        Dbg.Write($"******* Load More {PageNumber}");
                        InternalItems.AddOrUpdate(results);
                    }
                });

            // IsMoreLoading mirrors the command's IsExecuting stream, and ExecuteLoadMore checks
            // it to keep fetches from overlapping.
            _isMoreLoading = this.WhenAnyObservable(x => x.LoadMoreCommand.IsExecuting)
                .Log(this, $"x.LoadMoreCommand.IsExecuting for [{typeof(TViewModel).Name}]")
                .ToProperty(this, x => x.IsMoreLoading);
        }

        /// <summary>
        /// A short batch marks the end: if 50 rows are requested and 32 come back, AllDataLoaded is
        /// set, while a full 50 moves on to the next page.
        /// </summary>
        protected void SetupLoadMore(int count)
        {
            if (count < NumberOfRows)
            {
                AllDataLoaded = true;
            }
            else
            {
                PageNumber++;
            }
        }

        protected void SetupLoadMoreFromResult<T>(ProgressivelyLoaded<T> result) where T : class
        {
            if (result.CanFetchMore)
            {
                PageNumber++;
            }
            else
            {
                AllDataLoaded = true;
            }
        }

        public void ExecuteLoadMore()
        {
            if (!AllDataLoaded && !IsMoreLoading && !IsLoading && !IsRefreshing)
            {
                this.Log().Debug($"Executing loadmore command ...");

                // With 120 items held and 50 rows per page, integer division gives 120 / 50 = 2,
                // so the partly filled page 2 is requested again. The zero check avoids a division
                // by zero.
                if (NumberOfRows > 0)
                    PageNumber = InternalItems.Count / NumberOfRows;
                else
                    PageNumber = 0;

                LoadMoreCommand.ExecuteCommand();
            }
        }
    }
}
