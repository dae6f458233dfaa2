/*
 * The two-state connectivity value returned by the network status monitor.
 */
namespace CaldaTia.Droid.Infrastructure
{
    public enum NetworkState
    {
        Connected, Disconnected
    }
}
