/*
 * Builds one HttpClient for the given base address and wraps two Refit interfaces over it, both
 * using Newtonsoft.Json serialization.
 */
using Refit;

namespace CaldaTia.Core.Network;

public class TorrarelApiProvider : ITorrarelApiProvider
{
    public TorrarelApi TorrarelApi { get; }
    public ITorrarelApiV2 TorrarelApiV2 { get; }
    public HttpClient Client { get; }

    public TorrarelApiProvider(IHttpClientFactory clientFactory, string baseAddress)
    {
        Client = clientFactory.GetHttpClient(baseAddress);
        // Both APIs share this client and these settings, so headers set on Client affect both.
        var settings = new RefitSettings { ContentSerializer = new NewtonsoftJsonContentSerializer() };

        TorrarelApi = new TorrarelApi(RestService.For<ITorrarelApi>(Client, settings));
        TorrarelApiV2 = new TorrarelApiV2(RestService.For<ITorrarelApiV2>(Client, settings));
    }
}
