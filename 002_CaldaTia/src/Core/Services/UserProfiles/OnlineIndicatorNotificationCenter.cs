/*
 * Joins and leaves the online-status channel over a SignalR-backed client for the logged-in user.
 * BeginObserving connects if needed and joins once per connection, and EndObserving leaves while
 * connected. Both run under one static semaphore, so calls never overlap, even across instances.
 * _isJoined remembers whether the current connection has joined already.
 */
using System;
using System.Threading;
using CaldaTia.Core.Environment;
using CaldaTia.SignalR;

namespace CaldaTia.Core.Services.UserProfiles
{
    public class OnlineIndicatorNotificationCenter
    {
        private readonly OnlineIndicatorNotificationClient _onlineIndicatorClient;
        
        /// <summary>
        /// Being static, this single-slot lock is shared by every instance. Because both methods
        /// are async void, callers cannot await them, and every exception is caught inside.
        /// </summary>
        private static readonly SemaphoreSlim ConnectionSemaphore = new(1, 1);
        private bool _isJoined = false;
        private readonly Settings.Settings _settings;

        public OnlineIndicatorNotificationCenter(OnlineIndicatorNotificationClient client, Settings.Settings settings)
        {
            _onlineIndicatorClient = client;
            _settings = settings;
        }

        public async void BeginObserving()
        {
            await ConnectionSemaphore.WaitAsync();
            try
            {
                // An early return still reaches the finally block, so the semaphore is released.
                if (!AppEnvironment.Current.IsLoggedIn) return;

                var username = await AppEnvironment.Current.GetSignalRUserStringAsync();

                if (!_onlineIndicatorClient.ClientConnectedStatus())
                {
                    // A fresh connection has not joined yet, so the flag is reset before
                    // connecting.
                    _isJoined = false;
                    await _onlineIndicatorClient.Connect(_settings.ApiUrl);
                }

                // The status is checked again after Connect, so the join happens only on a
                // connection that is actually up.
                if (_onlineIndicatorClient.ClientConnectedStatus() && !_isJoined)
                {
                    await _onlineIndicatorClient.JoinOnlineStatus(username);
                    _isJoined = true;
                }
            }
            catch (Exception e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e);
                Console.WriteLine(e.Message);
            }
            finally
            {
                ConnectionSemaphore.Release();
            }
        }

        public async void EndObserving()
        {
            await ConnectionSemaphore.WaitAsync();
            try
            {
                // While disconnected nothing is sent, and _isJoined is reset by the next
                // BeginObserving when it reconnects.
                if (_onlineIndicatorClient.ClientConnectedStatus())
                {
                    await _onlineIndicatorClient.LeaveIndicatorStatus();
                    _isJoined = false;
                }
            }
            catch (Exception e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e);
                Console.WriteLine(e.Message);
            }
            finally
            {
                ConnectionSemaphore.Release();
            }
        }
    }
}
