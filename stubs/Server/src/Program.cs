// Stands in for the app's backend (the Torrarel mobile API, its V2 API and the OpenID and
// microservice settings it hands out). ASP.NET Core on 127.0.0.1:5080 unless --urls says
// otherwise; the in-memory store is loaded from seed.json beside the program, or from the file
// named by --seed PATH (or a lone PATH argument).
//   dotnet run --project stubs/Server [-- [--urls http://127.0.0.1:PORT] [--seed PATH]]
using CaldaTia.Server;
using CaldaTia.Server.Routes;

// A lone argument (not an option and not an option's value) names the seed file.
string seedPath = null;
for (var i = 0; i < args.Length; i++)
    if (!args[i].StartsWith("-") && (i == 0 || !args[i - 1].StartsWith("--") || args[i - 1].Contains('=')))
        seedPath = args[i];
var builder = WebApplication.CreateBuilder(args.Where(a => a != seedPath).ToArray());
seedPath = builder.Configuration["seed"] ?? seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Logging.SetMinimumLevel(LogLevel.Warning);

var store = Store.Load(seedPath);
var auth = new Auth(store);
var app = builder.Build();

// Each request on one line: verb, path and query, status.
app.Use(async (context, next) =>
{
    await next();
    Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
});

InstitutionRoutes.Map(app, store, auth);
SignInRoutes.Map(app, store, auth);
HomeRoutes.Map(app, store, auth);
DeviceRoutes.Map(app, store, auth);
EventRoutes.Map(app, store, auth);
NotificationRoutes.Map(app, store, auth);
SearchRoutes.Map(app, store, auth);
OpenIdRoutes.Map(app, store, auth);
EdgeRoutes.Map(app, store, auth);
PreLoginRoutes.Map(app, store, auth);
ProfileRoutes.Map(app, store, auth);
GroupRoutes.Map(app, store, auth);
PostRoutes.Map(app, store, auth);
StudentSupportRoutes.Map(app, store, auth);
var hubs = new Hubs();
hubs.Map(app);
MessagingRoutes.Map(app, store, auth, hubs);
PageRoutes.Map(app, store, auth);
PagePostRoutes.Map(app, store, auth);
TaskRoutes.Map(app, store, auth, hubs);

app.Lifetime.ApplicationStarted.Register(() =>
    Console.WriteLine($"Server stand-in listening on {string.Join(", ", app.Urls)} (seed: {seedPath})"));
app.Run();
