/*
 * Wraps one SignalR connection to the online indicator hub. Connect reuses the current connection
 * unless there is none or it is disconnected. The join and leave calls go through its proxy, so
 * Connect must have run first.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace CaldaTia.SignalR;

public class OnlineIndicatorNotificationClient
{
    private HubConnection _connection;
    private IHubProxy _proxy;
    private const string Hub = "OnlineIndicatorHub";

    private const string JoinOnlineStatusAction = "JoinOnlineStatus";
    private const string LeaveIndicatorAction = "LeaveIndicatorToken";

    /// <summary>
    /// Counts every state except Disconnected, so a connection that is still connecting or
    /// reconnecting reports true.
    /// </summary>
    public bool ClientConnectedStatus()
    {
        var connectedStatus = _connection != null &&
                              _connection.State != ConnectionState.Disconnected;
        return connectedStatus;

    }

    public async Task Connect(string apiUrl)
    {
        if (_connection == null || _connection.State == ConnectionState.Disconnected)
        {
            _connection = new HubConnection(apiUrl);

            _proxy = _connection.CreateHubProxy(Hub);
            await _connection.Start();
        }
    }
    
    public Task JoinOnlineStatus(string username)
    {
        return _proxy.Invoke(JoinOnlineStatusAction, username);
    }
    public Task LeaveIndicatorStatus()
    {
        return _proxy.Invoke(LeaveIndicatorAction);
    }
}
