// Stands in for the backend's JSON formatting: writes and reads the project's DTOs with
// Newtonsoft.Json and the default settings the app's Refit client uses
// (new NewtonsoftJsonContentSerializer() in 002's TorrarelApiProvider, no JsonConvert.DefaultSettings).
using Newtonsoft.Json;

namespace CaldaTia.Server;

public static class Json
{
    public static readonly JsonSerializerSettings Settings = new();

    /// <summary>200 with the value as JSON.</summary>
    public static IResult Ok(object value) =>
        Results.Text(JsonConvert.SerializeObject(value, Settings), "application/json", System.Text.Encoding.UTF8);

    /// <summary>A refusal: the status and a plain-text reason in the body (Refit's ApiException.Content).</summary>
    public static IResult Error(int status, string message) =>
        Results.Text(message, "text/plain", System.Text.Encoding.UTF8, status);

    public static async Task<T> ReadBody<T>(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text, Settings);
    }
}
