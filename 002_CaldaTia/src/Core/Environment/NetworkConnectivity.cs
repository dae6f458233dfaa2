/*
 * Reports connected only when the device has full internet access.
 */
using Microsoft.Maui.Networking;

namespace CaldaTia.Core.Environment
{
    public class NetworkConnectivity : INetworkConnectivity
    {
        public bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
