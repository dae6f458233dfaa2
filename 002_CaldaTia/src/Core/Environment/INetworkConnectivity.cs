/*
 * Exposes a read-only connection flag, with no change notification in the contract.
 */
using System;

namespace CaldaTia.Core.Environment
{
    public interface INetworkConnectivity
    {
        bool IsConnected { get; }
    }
}
