/*
 * Tracks which observers watch which task board and sends board-change notifications from a
 * TaskBoardNotificationClient to them. ObserveTaskBoardChanges opens the client connection when no
 * board is tracked yet, then joins the board and records the observer. The client calls
 * OnBoardHasChanged with a board id, and that call goes to every observer of the board.
 * StopObservingTaskBoardChanges removes an observer from every board, leaves boards with no
 * observers left, and disconnects once the map is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CaldaTia.Core.Settings;
using CaldaTia.SignalR;

namespace CaldaTia.Core.UserTasks.Notifications
{
    public class TaskBoardNotificationCenter
    {
        private readonly TaskBoardNotificationClient _taskBoardNotificationClient;
        private readonly Settings.Settings _settings;
        /// <summary>
        /// Maps board id to its observers. An empty map means no connection has been made yet, or
        /// the last one has been dropped.
        /// </summary>
        private readonly Dictionary<int, List<ITaskBoardChangedObserver>> _taskBaordChangedObservers = new Dictionary<int, List<ITaskBoardChangedObserver>>();
        /// <summary>
        /// Static, so one gate is shared by every instance. It lets only one registration run its
        /// connect and join steps at a time.
        /// </summary>
        private static readonly SemaphoreSlim BoardConnectionSemaphore = new SemaphoreSlim(1, 1);

        public TaskBoardNotificationCenter(TaskBoardNotificationClient taskBoardNotificationClient, Settings.Settings settings)
        {
            _taskBoardNotificationClient = taskBoardNotificationClient;
            _settings = settings;
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it. Exceptions from Connect or
        /// JoinBoard are caught and reported below instead of reaching the caller.
        /// </summary>
        public async void ObserveTaskBoardChanges(int boardId, ITaskBoardChangedObserver observer)
        {
            await BoardConnectionSemaphore.WaitAsync();

            try
            {
                if (_taskBaordChangedObservers.Count == 0)
                {
                    await _taskBoardNotificationClient.Connect(OnBoardHasChanged, _settings.ApiUrl);
                }

                if (!_taskBaordChangedObservers.TryGetValue(boardId, out var boardObservers))
                {
                    boardObservers = new List<ITaskBoardChangedObserver>();
                    _taskBaordChangedObservers.Add(boardId, boardObservers);
                }

                // A repeat registration returns early without joining the board again. The finally
                // block still releases the semaphore.
                if (boardObservers.Contains(observer))
                {
                    return;
                }

                // JoinBoard runs for each new observer of a board, not only the first one.
                await _taskBoardNotificationClient.JoinBoard(boardId);

                boardObservers.Add(observer);
            }
            catch (Exception exception)
            {
                Environment.AppEnvironment.Current.AnalyticsService.TrackException(exception);
                Console.WriteLine(exception.Message);
            }
            finally
            {
                BoardConnectionSemaphore.Release();
            }
        }
        /// <summary>
        /// For a board id with no entry in the map, the client is told to leave that board, so no
        /// observer receives its changes.
        /// </summary>
        private void OnBoardHasChanged(int boardId)
        {
            if (!_taskBaordChangedObservers.TryGetValue(boardId, out var boardObservers))
            {
                _taskBoardNotificationClient.LeaveBoard(boardId);
                return;
            }

            foreach (var boardObserver in boardObservers)
            {
                boardObserver.TaskBoardHasChanged();
            }
        }

        public void StopObservingTaskBoardChanges(ITaskBoardChangedObserver observer)
        {
            // ToList takes a snapshot, so removing entries from the dictionary inside the loop
            // does not break the enumeration.
            foreach (var board in _taskBaordChangedObservers.Where(d => d.Value.Contains(observer)).ToList())
            {
                board.Value.Remove(observer);

                if (board.Value.Count == 0)
                {
                    _taskBoardNotificationClient.LeaveBoard(board.Key);
                    _taskBaordChangedObservers.Remove(board.Key);
                }
            }

            // With no board observed the connection ends; the next observer connects anew.
            if (_taskBaordChangedObservers.Count == 0)
            {
                _taskBoardNotificationClient.Disconnect();
            }
        }
    }
}
