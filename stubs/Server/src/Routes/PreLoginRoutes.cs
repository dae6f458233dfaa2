// Stands in for the backend's calls that need no sign-in: ITorrarelApiV2's /MobileAPIV2/PublicFeed,
// ITorrarelApi's /api/GetProspectusLandingPage (whose URL is the prospectus page this server serves
// at /prospectus) and /api/GetPrivacyPolicy.
using System.Net;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.General;

namespace CaldaTia.Server.Routes;

public static class PreLoginRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // Pages count from 0, newest posts first.
        app.MapGet("/MobileAPIV2/PublicFeed", (string appName, int? pageNumber, int? numberOfRows) =>
        {
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            lock (store.Lock)
            {
                var all = store.Data.PublicFeed.Where(p => !p.Removed).OrderByDescending(p => p.Timestamp).ToList();
                return Json.Ok(new FeedDTO { Posts = all.Skip((pageNumber ?? 0) * rows).Take(rows).ToList(), TotalRows = all.Count, PageNumber = pageNumber ?? 0 });
            }
        });

        app.MapGet("/api/GetProspectusLandingPage", (HttpRequest request, string appName) =>
            Json.Ok(new ExternalLinkDTO
            {
                Feature = "Prospectus",
                DisplayLabel = "Prospectus",
                Type = "Web",
                URL = $"{request.Scheme}://{request.Host}/prospectus?appName={Uri.EscapeDataString(appName ?? "")}",
            }));

        app.MapGet("/prospectus", () =>
        {
            lock (store.Lock)
                return Results.Content($"<html><body><h1>Prospectus</h1><p>{WebUtility.HtmlEncode(store.Data.Prospectus)}</p></body></html>", "text/html");
        });

        // The policy is a JSON string (null: none), which the app unwraps.
        app.MapGet("/api/GetPrivacyPolicy", () =>
        {
            lock (store.Lock)
                return Json.Ok(store.Data.PrivacyPolicy);
        });
    }
}
