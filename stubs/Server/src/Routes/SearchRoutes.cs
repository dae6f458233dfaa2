// Stands in for the backend's quick search (ITorrarelApi's /api/QuickSearchAdv/Search) and for the web
// content the app's viewers open: pages, images and files (seed "Content") under /content/NAME, the
// files among them only for a signed-in user (the app's authorised download). "{self}" in a JSON reply
// (a seeded link) becomes this server's own address.
using System.Text;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.General;

namespace CaldaTia.Server.Routes;

public static class SearchRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.Use(async (context, next) =>
        {
            var path = context.Request.Path.Value ?? "";
            // Only the API's replies are rewritten; a hub's streamed replies are not held back.
            if (!path.StartsWith("/MobileAPIV2/") && !path.StartsWith("/api/") || path.Contains("signalr", StringComparison.OrdinalIgnoreCase))
            {
                await next();
                return;
            }
            var original = context.Response.Body;
            using var buffer = new MemoryStream();
            context.Response.Body = buffer;
            try { await next(); }
            finally { context.Response.Body = original; }
            var bytes = buffer.ToArray();
            if (context.Response.ContentType?.StartsWith("application/json") == true)
            {
                bytes = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(bytes).Replace("{self}", $"{context.Request.Scheme}://{context.Request.Host}"));
                context.Response.ContentLength = bytes.Length;
            }
            await original.WriteAsync(bytes);
        });

        // searchTypes is the sum of the LuceneSearchableType kinds wanted; names match by their words' starts.
        app.MapGet("/api/QuickSearchAdv/Search", (HttpContext context, string query, int? searchTypes) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var kinds = (SearchableType)(searchTypes ?? (int)SearchableType.All);
            var words = (query ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool Matches(string name) => words.Length > 0 && words.All(w =>
                (name ?? "").Split(' ').Any(n => n.StartsWith(w, StringComparison.OrdinalIgnoreCase)));

            // People who blocked the searcher are not found; a person the searcher blocked is, so they can be unblocked.
            var all = store.Data.Users.Where(u => u.InstitutionId == user.InstitutionId && u.ProfileId != user.ProfileId
                                                  && !store.IsBlocked(u.ProfileId, user.ProfileId))
                    .Select(u => Hit(SearchableType.Profile, u.ProfileId, u.DisplayName, u.ImageUrl))
                .Concat(store.Data.Groups.Where(g => g.InstitutionId == user.InstitutionId).Select(g => Hit(SearchableType.Group, g.ID, g.GroupName, g.GroupImageURL)))
                .Concat(store.Data.Pages.Where(p => !p.Archived).Select(p => Hit(SearchableType.UserPage, p.PageId, p.PageName, p.ImageUrl)))
                .Concat(store.Data.Events.Select(e => Hit(SearchableType.Event, e.ID, e.Name, e.ImageURL)))
                .Concat(store.Data.Benefits.Select(b => Hit(SearchableType.Benefit, b.ID, b.Name, b.ImageURL)))
                .Concat(store.Data.ThingsToDo.Select(t => Hit(SearchableType.ToDoItem, t.ID, t.Name, t.ImageURL)));
            return Json.Ok(all.Where(h => (kinds & h.ResultType) != 0 && Matches(h.Name)).ToList());
        }));

        app.MapGet("/content/{name}", (HttpContext context, string name) =>
        {
            Content content;
            lock (store.Lock) content = store.Data.Content.FirstOrDefault(c => c.Name == name);
            if (content == null) return Json.Error(404, "No such content.");
            if (content.Authorised && auth.CurrentUser(context) == null) return Auth.Unauthorized();
            return Results.Text(content.Body, content.ContentType, Encoding.UTF8);
        });
    }

    private static ApiSearchSummaryDTO Hit(SearchableType type, int id, string name, string image) =>
        new() { ResultType = type, ItemID = id, Name = name, ImageURL = image };
}
