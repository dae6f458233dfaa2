namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    /// <summary>
    /// Re-checks network status on request and reports it as connected or disconnected.
    /// </summary>
    public interface INetworkStatusMonitor
    {
        void UpdateNetworkStatus();

        NetworkState GetNetworkState();
    }
}
