// Stands in for the backend's ASP.NET SignalR 2 hubs under /signalr: the connection protocol the app's
// Microsoft.AspNet.SignalR.Client 2.4.2 speaks (negotiate, connect, start, send, abort) over the
// server-sent-events transport. Each area registers its hub methods (On) and sends hub events to a
// group of connections (Send); a method usually joins or leaves the calling connection to a group.
using System.Collections.Concurrent;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CaldaTia.Server;

public class Hubs
{
    /// <summary>One client connection: the groups it joined and the hub messages waiting for its stream.</summary>
    public class Connection
    {
        public string Id { get; } = Guid.NewGuid().ToString();
        public HashSet<string> Groups { get; } = new();
        internal readonly Channel<JObject> Outbox = Channel.CreateUnbounded<JObject>();
    }

    private readonly ConcurrentDictionary<string, Connection> _connections = new();
    private readonly Dictionary<string, Func<Connection, JArray, object>> _methods = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>A hub method the clients invoke; its result (or null) goes back to the caller.</summary>
    public void On(string hub, string method, Func<Connection, JArray, object> handler) => _methods[hub + "." + method] = handler;

    /// <summary>Sends a hub event (client method with its arguments) to every connection in the group.</summary>
    public void Send(string group, string hub, string method, params object[] args)
    {
        var message = new JObject { ["H"] = hub, ["M"] = method, ["A"] = JArray.FromObject(args) };
        foreach (var connection in _connections.Values)
            lock (connection.Groups)
                if (connection.Groups.Contains(group)) connection.Outbox.Writer.TryWrite(message);
    }

    public void Map(WebApplication app)
    {
        app.MapGet("/signalr/negotiate", (string clientProtocol) =>
        {
            var connection = new Connection();
            _connections[connection.Id] = connection;
            return Json.Ok(new
            {
                Url = "/signalr", ConnectionToken = connection.Id, ConnectionId = connection.Id,
                KeepAliveTimeout = (double?)null, DisconnectTimeout = 30.0, ConnectionTimeout = 110.0,
                TryWebSockets = false, ProtocolVersion = clientProtocol, TransportConnectTimeout = 5.0, LongPollDelay = 0.0,
            });
        });

        // The event stream: "initialized", the init message (S=1), then each hub message as it comes.
        app.MapGet("/signalr/{verb:regex(^(connect|reconnect)$)}", async (HttpContext context, string connectionToken) =>
        {
            if (connectionToken == null || !_connections.TryGetValue(connectionToken, out var connection))
                return Json.Error(400, "Unknown connection.");
            context.Features.Get<IHttpResponseBodyFeature>()?.DisableBuffering();
            context.Response.ContentType = "text/event-stream";
            var cursor = 0;
            await Write(context, "initialized");
            await Write(context, JsonConvert.SerializeObject(new { C = (++cursor).ToString(), S = 1, M = Array.Empty<object>() }));
            try
            {
                await foreach (var message in connection.Outbox.Reader.ReadAllAsync(context.RequestAborted))
                    await Write(context, new JObject { ["C"] = (++cursor).ToString(), ["M"] = new JArray(message) }.ToString(Formatting.None));
            }
            catch (OperationCanceledException) { }
            return Results.Empty;
        });

        app.MapGet("/signalr/start", () => Json.Ok(new { Response = "started" }));

        app.MapPost("/signalr/abort", (string connectionToken) =>
        {
            if (connectionToken != null && _connections.TryRemove(connectionToken, out var connection)) connection.Outbox.Writer.TryComplete();
            return Results.Empty;
        });

        // A hub invocation {"H":hub,"M":method,"A":[args],"I":id} in the form field "data"; the reply carries the id.
        app.MapPost("/signalr/send", async (HttpContext context, string connectionToken) =>
        {
            if (connectionToken == null || !_connections.TryGetValue(connectionToken, out var connection))
                return Json.Error(400, "Unknown connection.");
            var form = Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(await new StreamReader(context.Request.Body).ReadToEndAsync());
            var invocation = JObject.Parse(form["data"].ToString());
            var id = (string)invocation["I"];
            if (!_methods.TryGetValue($"{invocation["H"]}.{invocation["M"]}", out var method))
                return Json.Ok(new { I = id, E = $"'{invocation["M"]}' method could not be resolved." });
            object result;
            lock (connection.Groups) result = method(connection, (JArray)invocation["A"] ?? new JArray());
            return Json.Ok(new { I = id, R = result });
        });
    }

    private static async Task Write(HttpContext context, string data)
    {
        await context.Response.WriteAsync($"data: {data}\n\n", context.RequestAborted);
        await context.Response.Body.FlushAsync(context.RequestAborted);
    }
}
