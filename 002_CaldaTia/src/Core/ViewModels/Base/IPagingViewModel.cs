/*
 * Adds paging to a loadable list, and also requires ILoadMore. LoadMoreCommand yields further
 * TItem items, while PageNumber, NumberOfRows and the AllDataLoaded flag are all settable.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.ToDoItems;
using System.Collections.Generic;
using System.Reactive;
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.ViewModels.Base;

public interface IPagingViewModel<TItem> : ILoadableListViewModel<TItem>, ILoadMore
{
    ReactiveCommand<Unit, IEnumerable<TItem>> LoadMoreCommand { get; }
    int PageNumber { get; set; }
    int NumberOfRows { get; set; }
    bool AllDataLoaded { get; set; }
}
