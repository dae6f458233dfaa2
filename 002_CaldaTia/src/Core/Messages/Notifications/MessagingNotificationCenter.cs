/*
 * Routes real-time messaging events to registered observers and keeps the notification connection
 * open only while someone is listening. Callers register through the StartObserving methods, which
 * record the observer and then join the notification client with three callbacks. The client calls
 * back with JSON, which is deserialized and passed on per thread for added and read messages, and
 * to every inbox observer for inbox changes. The connection id returned by a join is written into
 * the shared RequestHeadersContainer. The Stop methods, and callbacks that find no listener,
 * schedule a delayed cleanup that leaves the connection only if both observer collections are
 * still empty.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.SignalR;
using CaldaTia.Core.Settings;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.General;

namespace CaldaTia.Core.Messages.Notifications
{
    public class MessagingNotificationCenter
    {
        /// <summary>
        /// Header key under which the latest connection id is stored; a later join overwrites the
        /// previous value.
        /// </summary>
        private const string ConnectionIdKey = "messageThreadConnectionId";
        /// <summary>
        /// Milliseconds TryObserverCleanup waits before rechecking, giving a caller that stops and
        /// then starts observing again time to re-register.
        /// </summary>
        private const int ConnectionCloseWaitTime = 2000;


        private readonly IMessagingNotificationClient _messagingNotificationClient;
        private readonly Settings.Settings _settings;
        private readonly RequestHeadersContainer _requestHeadersContainer;
        /// <summary>
        /// Observers of added and read messages, keyed by message thread id;
        /// StopObservingNewMessages removes a key once its list empties, so a missing key means
        /// nobody watches that thread.
        /// </summary>
        private readonly Dictionary<int, List<INewMessageObserver>> _newMessageObservers = new Dictionary<int, List<INewMessageObserver>>();
        private readonly List<IMessageInboxHasChangedObserver> _messageInboxHasChangedObservers = new List<IMessageInboxHasChangedObserver>();

        public MessagingNotificationCenter(IMessagingNotificationClient messagingNotificationClient, Settings.Settings settings, RequestHeadersContainer requestHeadersContainer)
        {
            _messagingNotificationClient = messagingNotificationClient;
            _settings = settings;
            _requestHeadersContainer = requestHeadersContainer;
        }

        /// <summary>
        /// Registers the observer for the thread at most once, then joins with the thread id.
        /// Failures are reported to analytics and the console and not rethrown, so the returned
        /// task completes normally even when the join fails.
        /// </summary>
        public async Task StartObservingNewMessages(int messageThreadId, INewMessageObserver newMessageObserver, bool forceRefresh = false) 
        {
            try
            {
                List<INewMessageObserver> observersOfThread;
                if (!_newMessageObservers.TryGetValue(messageThreadId, out observersOfThread))
                {
                    observersOfThread = new List<INewMessageObserver>();
                    _newMessageObservers.Add(messageThreadId, observersOfThread);
                }

                if (!observersOfThread.Contains(newMessageObserver))
                {
                    observersOfThread.Add(newMessageObserver);
                }

                await JoinMessagingNotifications(forceRefresh, messageThreadId);
            } catch (Exception ex)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for inbox observers, joining with no thread id. As an async void method it
        /// cannot be awaited by the caller; exceptions are caught inside.
        /// </summary>
        public async void StartObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver, bool forceRefresh = false) 
        {
            try
            {
                if (!_messageInboxHasChangedObservers.Contains(messageInboxHasChangedObserver))
                {
                    _messageInboxHasChangedObservers.Add(messageInboxHasChangedObserver);
                }

                await JoinMessagingNotifications(forceRefresh, null);
            } catch (Exception ex) 
            {
                AppEnvironment.Current.AnalyticsService.TrackException(ex);
                System.Console.WriteLine(ex.Message);
            }
        }

        private async Task JoinMessagingNotifications(bool forceRefresh, int? messageThreadId) 
        {
            var connectionId = await _messagingNotificationClient.JoinMessagingNotifications(UserContext.Instance.Id, OnMessageHasBeenAdded, OnMessageInboxHasChanged, OnMessagesHaveBeenRead, _settings.ApiUrl, forceRefresh, messageThreadId);
            // A null connection id leaves any previously stored header value in place.
            if (connectionId != null)
            {
                _requestHeadersContainer.AddValue(ConnectionIdKey, connectionId);
            }
        }

        private void OnMessagesHaveBeenRead(string messagesRead) 
        {
            var readMessages = JsonConvert.DeserializeObject<ReadMessagesDTO>(messagesRead);
            List<INewMessageObserver> observersOfThread;
            // No observers are registered for this thread, so nothing is notified and the code
            // only checks whether the connection can be left.
            if (!_newMessageObservers.TryGetValue(readMessages.MessageThreadId, out observersOfThread))
            {
                TryObserverCleanup();
                return;
            }
            foreach (var observerOfThread in observersOfThread) 
            {
                observerOfThread.MessagesHaveBeenRead(readMessages.ReadMessageIds);
            }
        }

        private void OnMessageInboxHasChanged(string message) 
        {
            // The loop below then runs zero times, so only the cleanup check happens.
            if (_messageInboxHasChangedObservers.Count == 0) 
            {
                TryObserverCleanup();
            }
            foreach (var observer in _messageInboxHasChangedObservers) 
            {
                observer.MessageInboxHasChanged();
            }
        }

        private void OnMessageHasBeenAdded(string instantMessageJson) 
        {
            var instantMessage = JsonConvert.DeserializeObject<InstantMessageDTO>(instantMessageJson);
            List<INewMessageObserver> observersOfThread;
            if (!_newMessageObservers.TryGetValue(instantMessage.MessageThreadId, out observersOfThread))
            {
                TryObserverCleanup();
                return;
            }
            foreach (var observerOfThread in observersOfThread) 
            {
                observerOfThread.NewMessageHasBeenAdded(instantMessage);
            }
        }

        private async void TryObserverCleanup() 
        {
            // Example: one view stops observing thread 5 and another starts on thread 7 within two
            // seconds; after the delay the check below finds the new observer and the connection
            // stays open.
            await Task.Delay(ConnectionCloseWaitTime);
            //check if something was added in the meantime and seal off
            if (_messageInboxHasChangedObservers.Count > 0 || _newMessageObservers.Any(kvp => kvp.Value.Count > 0))
            {
                return;
            }
            await _messagingNotificationClient.LeaveMessagingNotifications(UserContext.Instance.Id);
        }

        public void StopObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver)
        {
            if (_messageInboxHasChangedObservers.Contains(messageInboxHasChangedObserver))
            {
                _messageInboxHasChangedObservers.Remove(messageInboxHasChangedObserver);
            }
            TryObserverCleanup();
        }

        public void StopObservingNewMessages(INewMessageObserver newMessageObserver)
        {
            // ToList takes a snapshot of the matching entries because the loop removes dictionary
            // keys, and removing from a Dictionary while enumerating it throws
            // InvalidOperationException. The observer is removed from every thread it was
            // registered on.
            foreach (var observersList in _newMessageObservers.Where(d => d.Value.Contains(newMessageObserver)).ToList())
            {
                observersList.Value.Remove(newMessageObserver);
                if (observersList.Value.Count == 0)
                {
                    _newMessageObservers.Remove(observersList.Key);
                }
            }

            TryObserverCleanup();
        }
    }
}
