using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace CaldaTia.SignalR;

public class TaskBoardNotificationClient
{
    private const string Hub = "TaskBoardMobileHub";
    private const string BoardHasChangedAction = "BoardHasChanged";
    private const string JoinBoardAction = "JoinBoard";
    private const string LeaveBoardAction = "LeaveBoard";
    
    private HubConnection _connection;
    private IHubProxy _proxy;

    /// <summary>
    /// A new connection whose BoardHasChanged events (the board id) go to the callback.
    /// </summary>
    public async Task Connect(Action<int> onBoardHasChanged, string apiUrl)
    {
        _connection = new HubConnection(apiUrl);
        _proxy = _connection.CreateHubProxy(Hub);
        _proxy.On<int>(BoardHasChangedAction, onBoardHasChanged);
        await _connection.Start();
    }

    /// <summary>
    /// The board id is sent to the hub as a string.
    /// </summary>
    public Task JoinBoard(int boardId)
    {
        return _proxy.Invoke(JoinBoardAction, boardId.ToString());
    }

    public Task LeaveBoard(int boardId)
    {
        return _proxy.Invoke(LeaveBoardAction, boardId.ToString());
    }

    /// <summary>
    /// Stops the connection, off the caller's thread (Stop waits for the server's answer).
    /// </summary>
    public Task Disconnect()
    {
        var connection = _connection;
        return Task.Run(() => connection?.Stop());
    }
}
