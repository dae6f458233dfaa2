/*
 * Keeps one SignalR connection to the instant message thread hub and adds a user and any message
 * threads to its notification groups. Joins wait their turn on a semaphore. A join builds and
 * starts a connection only when none is usable, and sends each hub join only once. On a close, a
 * handler restarts the connection and sends the remembered joins again; leaving clears them first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Microsoft.AspNet.SignalR.Client;

namespace CaldaTia.SignalR
{
    public class MessagingNotificationClient : IMessagingNotificationClient
    {
        private HubConnection _connection;
        private IHubProxy _proxy;
        private const string Hub = "InstantMessageThreadHub";
        private const string NewMessageAction = "newMessage";
        private const string MessagesReadAction = "messagesRead";
        private const string InboxHasChangedAction = "messageInboxHasChanged";
        private const string JoinNewMessageNotificationsAction = "JoinNewMessageNotificationsId";
        private const string LeaveNewMessageNotificationsAction = "LeaveNewMessageNotificationsId";
        private const string JoinMessageReadNotificationsAction = "JoinMessageReadNotifications";
        private const string LeaveMessageReadNotificationsAction = "LeaveMessageReadNotifications";

        /// <summary>
        /// These record the joins already sent on the current connection. They are cleared whenever
        /// a new connection is built, because group membership belonged to the old one, and they
        /// decide what is sent again after a close.
        /// </summary>
        private bool _userHasJoined;
        private int _userId;
        private readonly HashSet<int> _messageThreadIds = new HashSet<int>();

        public async Task<string> JoinMessagingNotifications(int userId, Action<string> onMessageHasBeenAdded, Action<string> onMessageInboxHasChanged, Action<string> onMessagesHaveBeenRead, string apiUrl, bool forceRefresh, int? messageThreadId = null)
        {
            await ConnectionSemaphore.WaitAsync();
            try
            {
                if (forceRefresh)
                {
                    CloseExistingConnection();
                    _connection = null;
                }
                
                // The three callbacks are bound only here, so a later call with different
                // callbacks on a live connection keeps the first ones.
                if (_connection == null || _connection.State == ConnectionState.Disconnected)
                {
                    _userHasJoined = false;
                    _messageThreadIds.Clear();
                    
                    _connection = new HubConnection(apiUrl);

                    _proxy = _connection.CreateHubProxy(Hub);

                    _proxy.On<string>(NewMessageAction, onMessageHasBeenAdded);
                    _proxy.On<string>(InboxHasChangedAction, onMessageInboxHasChanged);
                    _proxy.On<string>(MessagesReadAction, onMessagesHaveBeenRead);

                    await _connection.Start();
                }

                if (!_userHasJoined)
                {
                    await _proxy.Invoke(JoinNewMessageNotificationsAction, userId);
                    _userId = userId;
                    _userHasJoined = true;
                }
                // The set makes each thread join happen once per connection: two calls with user 7
                // and thread 42 send both joins on the first call and none on the second, which
                // only returns the same connection id.
                if(messageThreadId.HasValue && !_messageThreadIds.Contains(messageThreadId.Value)) {
                    await _proxy.Invoke(JoinMessageReadNotificationsAction, messageThreadId.ToString());
                    _messageThreadIds.Add(messageThreadId.Value);
                }

                _connection.Closed += ConnectionOnClosed;

                return _connection.ConnectionId;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed Start, is reported to App Center and becomes a
                // null connection id instead of an exception.
                Crashes.TrackError(ex);
                return null;
            }
            finally
            {
                // Released in finally, so a failed join cannot leave later joins waiting.
                ConnectionSemaphore.Release();
            }
        }

        /// <summary>
        /// Stops and disposes the old connection on the thread pool. The caller does not await it,
        /// so the join goes on to build the replacement at once.
        /// </summary>
        private async void CloseExistingConnection()
        {
            if(_connection == null)
                return;
            
            var oldConnection = _connection;
            await Task.Run(() =>
            {
                oldConnection.Stop();
                oldConnection.Dispose();
            });
        }

        /// <summary>
        /// Only when something was joined does it wait five seconds, restart the connection if it
        /// is still disconnected, and send the user join and each thread join again.
        /// </summary>
        private async void ConnectionOnClosed()
        {
            if (_userHasJoined || _messageThreadIds.Count > 0)
            {
                await Task.Delay(TimeSpan.FromSeconds(5));
                try
                {
                    if (_connection.State == ConnectionState.Disconnected)
                    {
                        await _connection.Start();
                        if (_userHasJoined)
                            await _proxy.Invoke(JoinNewMessageNotificationsAction, _userId);
                        foreach (var id in _messageThreadIds.ToList())
                            await _proxy.Invoke(JoinMessageReadNotificationsAction, id.ToString());
                    }
                }
                catch
                {
                    // The next join sends both joins again.
                    _userHasJoined = false;
                    _messageThreadIds.Clear();
                }
            }
        }

        /// <summary>
        /// The remembered joins are cleared before the server is contacted, so a close handler
        /// running meanwhile has nothing to send again. Leave messages go only over a connected
        /// connection, with the thread leaves sent in parallel, and any error is ignored.
        /// </summary>
        public async Task LeaveMessagingNotifications(int userId)
        {
            var threadIds = _messageThreadIds.ToList();
            _userHasJoined = false;
            _messageThreadIds.Clear();
            try
            {
                if (_connection.State == ConnectionState.Connected)
                {
                    await _proxy.Invoke(LeaveNewMessageNotificationsAction, userId);
                    await Task.WhenAll(threadIds.Select(id => _proxy.Invoke(LeaveMessageReadNotificationsAction, id.ToString())));
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Static, so every instance shares it and all their joins run one at a time.
        /// </summary>
        private static readonly SemaphoreSlim ConnectionSemaphore = new(1, 1);
    }
}
