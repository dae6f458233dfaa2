/*
 * Factory contract that returns an HttpClient for a given base address.
 */
using System.Net.Http;

namespace CaldaTia.Core.Network
{
    public interface IHttpClientFactory
    {
         HttpClient GetHttpClient(string baseAddress);
    }
}
