// Stand-in for Microsoft.Maui.Networking.Connectivity and NetworkAccess (Microsoft.Maui.Essentials).
// The stand-in phone reaches the stand-in server over loopback; it reports Internet while the host
// has a network interface that is up (loopback counts), otherwise None.
using System.Linq;
using System.Net.NetworkInformation;

namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                try
                {
                    return NetworkInterface.GetAllNetworkInterfaces().Any(i => i.OperationalStatus == OperationalStatus.Up || i.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        ? NetworkAccess.Internet
                        : NetworkAccess.None;
                }
                catch (NetworkInformationException)
                {
                    return NetworkAccess.Unknown;
                }
            }
        }
    }
}
