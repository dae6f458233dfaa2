/*
 * Backs the tasks screen, which switches between a list and a chart view. Both item fetches return
 * empty sequences, so the paged list never gets rows and the zero-state view is visible from
 * construction on.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using StudentEngage.Models.Dtos.UserTasks;

using System.Reactive;

using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Tasks;

public class TasksViewModel : PagedListViewModelBase<ApiTaskDtoViewModel, ApiTaskDTO>
{
    [Reactive] public TasksViewState ViewState { get; set; }

    public ReactiveCommand<Unit, Unit> SwitchTabCommand { get; set; }

    public override string EmptyViewTitle => AppResources.Tasks;

    public override string EmptyViewDescription => AppResources.ZeroStateTasks;

    public TasksViewModel()
    {
        this.ToolBarTitle = AppResources.Tasks;
        this.TopLeftButtonState = TopLeftButtonState.Back;

        this.IsZeroStateViewVisible = true;

        // List switches to Chart. Chart or any other value switches back to List.
        this.SwitchTabCommand = ReactiveCommand.Create(() =>
        {
            this.ViewState = this.ViewState == TasksViewState.List
                                 ? TasksViewState.Chart
                                 : TasksViewState.List;
        });
    }

    protected override Task<IEnumerable<ApiTaskDTO>> GetItemsAsync(CancellationToken ct)
    {
        return Task.FromResult(Enumerable.Empty<ApiTaskDTO>());
    }

    protected override Task<IEnumerable<ApiTaskDTO>> GetMoreItems(CancellationToken ct)
    {
        return Task.FromResult(Enumerable.Empty<ApiTaskDTO>());
    }
}
