/*
 * Shows a paged list of message threads, sorted newest first, and lets the user open a thread,
 * start a new one, or delete one by its list index. The base class loads pages through
 * GetItemsAsync and GetMoreItems. Both call LoadItems, which fetches the page for the current
 * PageNumber and NumberOfRows, URL-decodes the message previews and passes the page size to
 * SetupLoadMore. Each command calls Cancel before it navigates or deletes.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Web;
using System.Collections.ObjectModel;
using DynamicData.Binding;
using ReactiveUI;
using CaldaTia.Core.Domain;
using AppNavigationPage = CaldaTia.Core.AppPage;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Messages;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Dtos.Messages;
using CaldaTia.Core.NavigationParameters;

namespace CaldaTia.Core.ViewModels.Home;

public class MessagesViewModel : PagedListViewModelBase<ApiMessageThreadDtoViewModel, ApiMessageThreadDTO>
{
    public ReadOnlyObservableCollection<ApiMessageThreadDtoViewModel> Messages => Items;

    public override string EmptyViewTitle => AppResources.EmptyMessagesHeading;

    public override string EmptyViewDescription => AppResources.EmptyMessagesInformation;

    public ReactiveCommand<int, Unit> NavigateToMessageThreadCommand { get; }

    public ReactiveCommand<int, Unit> NavigateToCreateMessageThreadCommand { get; }

    public ReactiveCommand<int, bool> DeleteMessagesThreadCommand { get; }

    public MessagesViewModel()
    {
        // Rows are keyed by the thread ID as a string. The delete command passes the same string
        // form of the Id to RemoveItemAsync. Sorting by LatestMessageSentUtc, descending, puts the
        // most recently active thread at the top.
        SetUpDynamicData(x => x.ID.ToString(),
            y => new ApiMessageThreadDtoViewModel(y),
            SortExpressionComparer<ApiMessageThreadDtoViewModel>.Descending(v => v.LatestMessageSentUtc));

        NavigateToMessageThreadCommand = ReactiveCommand.Create<int>(NavigateToMessageThread);
        NavigateToCreateMessageThreadCommand = ReactiveCommand.Create<int>(NavigateToCreateMessageThread);
        DeleteMessagesThreadCommand = ReactiveCommand.CreateFromTask<int, bool>(DeleteMessagesThreadAsync);

        // IsBusy is true while either the first load or a load-more is running.
        this.WhenAnyValue(x => x.IsLoading, y => y.IsMoreLoading, (x, y) => x | y)
            .Subscribe(x => IsBusy = x);
    }

    private void NavigateToCreateMessageThread(int index)
    {
        Cancel();
        NavigationService.NavigateTo(AppNavigationPage.NewMessage);
    }

    private void NavigateToMessageThread(int index)
    {
        Cancel();
        // If the index is out of range, nothing opens, but Cancel has already run.
        if (Messages.Count > index)
        {
            var item = Messages[index].Id;
            //take to Instant Message Thread
            NavigationService.NavigateTo(AppNavigationPage.InstantMessageThread,
                new NavigationParameters.ChatThreadParameter()
                {
                    ThreadId = item.ToString(),
                    ChatType = ChatType.InstantMessage
                });
        }
    }

    private async Task<bool> DeleteMessagesThreadAsync(int index)
    {
        // If the user answers No, the method returns false before Cancel or any deletion. Any
        // other dialog result goes on to the delete.
        if (await Environment.DialogService.Show(AppResources.DeleteMessage, AppResources.DeleteMessageConfirmation,
                AppResources.Yes, AppResources.No) == Core.Environment.DialogResult.Negative)
        {
            return false;
        }

        Cancel();

        if (Messages.Count > index)
        {
            var item = Messages[index].Id;
            await RemoveItemAsync(item.ToString(), item, TorrarelApi.DeleteMessageThread);

            return true;
        }

        // The user confirmed, but the index no longer points at a row, so nothing is removed.
        return false;
    }

    protected override async Task<IEnumerable<ApiMessageThreadDTO>> GetItemsAsync(CancellationToken ct)
    {
        return await LoadItems();
    }

    /// <summary>
    /// This uses the same call as the first load. Which page comes back depends only on the
    /// PageNumber state, and the token is not passed on.
    /// </summary>
    protected override async Task<IEnumerable<ApiMessageThreadDTO>> GetMoreItems(CancellationToken ct)
    {
        return await LoadItems();
    }

    private async Task<List<ApiMessageThreadDTO>> LoadItems()
    {
        var pagedMessagesThreads = await TorrarelApi.GetMessageThreads(new PagedQuery(PageNumber, NumberOfRows));
        if (pagedMessagesThreads == null)
        {
            return new List<ApiMessageThreadDTO>();
        }

        foreach (var pagedMessageThread in pagedMessagesThreads)
        {
            // The previews are decoded in place before the DTOs are wrapped, so "Hi%20there" shows
            // as "Hi there".
            pagedMessageThread.LatestMessageContent = HttpUtility.UrlDecode(pagedMessageThread.LatestMessageContent);
            pagedMessageThread.LatestMessageContentToLocalize = HttpUtility.UrlDecode(pagedMessageThread.LatestMessageContentToLocalize);
        }

        // A null response returns early, so SetupLoadMore is not called for it.
        var numberOfRows = pagedMessagesThreads.Count;
        SetupLoadMore(numberOfRows);

        return pagedMessagesThreads;
    }
}
