/*
 * Declares how a user joins and leaves instant-message notifications, with one callback for each
 * kind of server event.
 */
using System;
using System.Threading.Tasks;

namespace CaldaTia.SignalR;

public interface IMessagingNotificationClient
{
    Task<string> JoinMessagingNotifications(int userId, Action<string> onMessageHasBeenAdded, Action<string> onMessageInboxHasChanged, Action<string> onMessagesHaveBeenRead, string apiUrl, bool forceRefresh, int? messageThreadId = null);
    Task LeaveMessagingNotifications(int userId);
}
