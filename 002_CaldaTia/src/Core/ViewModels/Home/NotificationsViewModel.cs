/*
 * Shows a paged list of notifications, fetched from the API twenty rows at a time and wrapped in
 * item view models keyed by notification id. Commands open, delete or clear notifications and open
 * the mute settings page. Opening and deleting take a position in the visible list and turn it
 * into a notification id. One combined observable over the load, refresh, load-more, delete and
 * show commands drives IsBusy. Clearing everything sets AreNotiticationsCleared and then refreshes
 * the list.
 */
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Notification;
using CaldaTia.Localization.Resources;
using Notification = StudentEngage.Models.Property_Classes.Notification;

namespace CaldaTia.Core.ViewModels.Home;

public class NotificationsViewModel : PagedListViewModelBase<ApiNotificationDtoViewModel, Notification>
{
    public ReadOnlyObservableCollection<ApiNotificationDtoViewModel> Notifications => Items;
    public ReactiveCommand<Unit, Unit> ClearNotificationsCommand { get; }
    public ReactiveCommand<Unit, Unit> EditGlobalMuteSettingsCommand { get; }
    public ReactiveCommand<int, bool> DeleteNotificationCommand { get; }
    public ReactiveCommand<int, Unit> ShowNotificationCommand { get; }
    public override string EmptyViewTitle => AppResources.EmptyNotificationsHeading;
    public override string EmptyViewDescription => AppResources.EmptyNotificationsInformation;

    [Reactive] public bool IsClearNotificationsButtonVisible { get; set; }
    [Reactive] public bool AreNotiticationsCleared { get; set; }

    public NotificationsViewModel()
    {
        NumberOfRows = 20;

        //This will define the key and the item view model for this view model, so internally it will create a cache
        SetUpDynamicData(x => x.NotificationId.ToString(), (y) => new ApiNotificationDtoViewModel(y));

        var isZeroStateViewVisible =
            this.WhenAnyValue(x => x.IsZeroStateViewVisible);

        // The clear button is shown exactly when the zero-state view is hidden; the handler reads
        // the property instead of the pushed value, but both hold the same value here.
        isZeroStateViewVisible.Subscribe(x => IsClearNotificationsButtonVisible = !IsZeroStateViewVisible);

        DeleteNotificationCommand = ReactiveCommand.CreateFromTask<int, bool>(DeleteNotificationAsync, isZeroStateViewVisible);

        ClearNotificationsCommand = ReactiveCommand.CreateFromTask(ClearNotifications);

        EditGlobalMuteSettingsCommand = ReactiveCommand.CreateFromTask(EditGlobalMuteSettings);

        ShowNotificationCommand = ReactiveCommand.CreateFromTask<int, Unit>(ShowNotification);

        //Subscribe to whenever it is executing to handle the busy state
        this.WhenAnyObservable(
                x => x.LoadCommand.IsExecuting,
                x => x.RefreshCommand.IsExecuting,
                x => x.LoadMoreCommand.IsExecuting,
                x => x.DeleteNotificationCommand.IsExecuting,
                x => x.ShowNotificationCommand.IsExecuting,
                (a, b, c, d, e) => a || b || c || d || e)
            .Subscribe(x => IsBusy = x);
    }

    private async Task<Unit> ShowNotification(int index)
    {
        // Positions past the end are ignored: with 3 items, index 3 does nothing and still returns
        // Unit.
        if (Notifications.Count > index)
        {
            var notificationId = Notifications[index].Id;
            
            await TorrarelApiV2.MarkNotificationAsRead(notificationId);

            Cancel();
            
            // Notifications holds item view models, so the underlying model is fetched from
            // InternalItems by the same id before it is handed to the handler.
            await Environment.NotificationHandler.ViewNotification(InternalItems.Items.First(x=>x.NotificationId == notificationId));
        }

        return Unit.Default;
    }

    private async Task<bool> DeleteNotificationAsync(int index)
    {
        Cancel();

        // Cancel runs before this check, so it happens even when the index is out of range and the
        // method returns false.
        if (Notifications.Count > index)
        {
            var id = Notifications[index].Id.ToString();
            // The same id string serves as the cache key and as the argument passed to the delete
            // call.
            await RemoveItemAsync(id, id, async (k) => await TorrarelApiV2.DeleteNotification(k));
            return true;
        }

        return false;
    }

    private async Task ClearNotifications()
    {
        if (InternalItems.Count > 0)
        {
            var result = await Environment.DialogService.Show(AppResources.DeleteAll, AppResources.DoYouWantToDeleteAll,
                AppResources.Yes, AppResources.No);

            // Only an explicit Negative answer aborts; any other dialog result goes on to delete
            // everything.
            if (result == DialogResult.Negative)
                return;
            
            Cancel();
            
            IsBusy = true;
            await TorrarelApiV2.DeleteAllNotifications();
            AreNotiticationsCleared = true;
            IsBusy = false;
            
            // Refresh reloads from the first page, because GetItemsAsync resets the page number.
            Refresh();
        }
    }

    private async Task EditGlobalMuteSettings()
    {
        NavigationService.NavigateTo(AppPage.GroupMuteSettings, new GroupSettingsNavigationParameter());
    }

    protected override async Task<IEnumerable<Notification>> GetItemsAsync(CancellationToken ct)
    {
        // Only the initial load or refresh resets paging; GetMoreItems reuses the current
        // PageNumber.
        ResetPageNumber();

        return await LoadItems();
    }

    protected override async Task<IEnumerable<Notification>> GetMoreItems(CancellationToken ct)
    {
        return await LoadItems();
    }

    private async Task<List<Notification>> LoadItems()
    {
        var z = await TorrarelApiV2.GetNotifications(PageNumber, NumberOfRows);

        //This will set the total rows
        //this is done so the page know how many item to load
        SetupLoadMore(z?.TotalRows ?? 0);

        return z?.Notifications ?? new List<Notification>();
    }
}
