/*
 * Hands out an HttpClient plus the TorrarelApi and ITorrarelApiV2 clients.
 */
using System.Net.Http;

namespace CaldaTia.Core.Network;

public interface ITorrarelApiProvider
{
    HttpClient Client { get; }
    TorrarelApi TorrarelApi { get; }
    ITorrarelApiV2 TorrarelApiV2 { get; }
}
