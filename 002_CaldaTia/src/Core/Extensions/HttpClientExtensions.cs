/*
 * Adds a JSON Accept header to a non-null HttpClient, plus a Bearer Authorization header when the
 * access token is non-blank; a null client is left untouched.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using StudentEngage.Models.Dtos.Authentication;

namespace CaldaTia.Core.Extensions;

public static class HttpClientExtensions
{
    public static void AddDefaultRequestHeaders(this HttpClient client, EdgeTokenDTO accessToken)
    {
        client?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

        if (!string.IsNullOrWhiteSpace(accessToken?.AccessToken) && client != null)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken?.AccessToken);
        }
    }
}
