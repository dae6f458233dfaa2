/*
 * LoadCommand is a ReactiveUI command that takes no input and produces the loaded sequence of
 * TItem.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.ToDoItems;
using System.Collections.Generic;
using System.Reactive;

namespace CaldaTia.Core.ViewModels.Base;

public interface ILoadableListViewModel<TItem>
{
    ReactiveCommand<Unit, IEnumerable<TItem>> LoadCommand { get; }
}
