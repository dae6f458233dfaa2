/*
 * Lists things-to-do previews 100 per page from a page-numbered API. GetItemsAsync resets the page
 * number before loading, and GetMoreItems loads from the current page. Both pass the returned
 * count to SetupLoadMore. Selecting an item navigates to its details page by ID.
 */
using DynamicData;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Splat;

using StudentEngage.Models.Dtos.ToDoItems;

using System.Reactive.Linq;

using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.ThingsToDo;

public class ThingsToDoViewModel : PagedListViewModelBase<ApiToDoItemPreviewViewModel, ApiToDoItemPreviewDTO>
{
    [Reactive]
    public ApiToDoItemPreviewViewModel SelectedToDoItem { get; set; }

    public override string EmptyViewTitle => AppResources.NothingToDo;

    public ThingsToDoViewModel()
    {
        // The search icon is shown only when UserRoleHelper allows the things-to-do feature for
        // the current user.
        this.IsSearchIconVisible = UserRoleHelper.IsThingsToDoVisible;
        this.SearchType = SearchType.Todo;
        this.ToolBarTitle = AppResources.ThingsToDo;
        this.TopLeftButtonState = TopLeftButtonState.Back;
        this.NumberOfRows = 100;

        // Items are keyed by the string form of ID so that DynamicData can match and update
        // existing rows.
        this.SetUpDynamicData(
                x => x.ID.ToString(),
                y => new ApiToDoItemPreviewViewModel(y));

        // Setting SelectedToDoItem back to null is filtered out and does not navigate.
        this.WhenAnyValue(x => x.SelectedToDoItem)
            .WhereNotNull()
            .Subscribe(e => ViewModelBase.NavigationService.NavigateTo(AppPage.ThingToDoDetails, new ThingToDoDetailsNavigationParameter { ThingToDoId = e.ID}));
    }

    protected override async Task<IEnumerable<ApiToDoItemPreviewDTO>> GetItemsAsync(CancellationToken ct)
    {
        // Resetting first makes a full reload start from the first page instead of wherever
        // earlier GetMoreItems calls reached.
        this.ResetPageNumber();
        return await this.Load();
    }

    protected override async Task<IEnumerable<ApiToDoItemPreviewDTO>> GetMoreItems(CancellationToken ct)
    {
        return await this.Load();
    }

    private async Task<IEnumerable<ApiToDoItemPreviewDTO>> Load()
    {
        var todos = await ViewModelBase.TorrarelApiV2.GetThingsToDo(this.PageNumber, this.NumberOfRows);

        // The item count of this page is passed to SetupLoadMore, which decides whether more pages
        // are offered.
        this.SetupLoadMore(todos.Count);
        return todos;
    }
}
