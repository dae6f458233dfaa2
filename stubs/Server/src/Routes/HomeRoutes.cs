// Stands in for the backend's calls behind the main screen: ITorrarelApiV2's /MobileAPIV2/Home,
// /MobileAPIV2/Explore, /MobileAPIV2/UnifiedFeed, /MobileAPIV2/Notifications (and MarkRead),
// /MobileAPIV2/Profile/LanguagePref, and ITorrarelApi's /api/GetNotificationTotal and
// /api/GetMessageThreads. Every call here needs a signed-in user.
using System.Globalization;
using Newtonsoft.Json;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Property_Classes;
using ZalvoVik.Domain.MobileApp.Notifications;

namespace CaldaTia.Server.Routes;

public static class HomeRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.MapGet("/MobileAPIV2/Home", (HttpContext context) => WithUser(context, store, auth, user =>
        {
            // The shared home content, with the user's own profile and counts.
            var home = Copy(store.Data.Home) ?? new HomeDTO();
            home.ProfileInfo = new BasicProfile { ProfileId = user.ProfileId, DisplayName = user.DisplayName, ImageURL = user.ImageUrl };
            home.Engagement = new EngagementInfo { TotalConnections = user.Connections, TotalGroups = user.Groups, TotalPages = user.Pages };
            home.SuggestedGroups ??= new();
            home.Applications ??= new();
            home.QuickLinks ??= new();
            return Json.Ok(home);
        }));

        app.MapGet("/MobileAPIV2/Explore", (HttpContext context) => WithUser(context, store, auth, user =>
        {
            var explore = Copy(store.Data.Explore) ?? new ExploreDTO();
            explore.SuggestedPeople = (explore.SuggestedPeople ?? new()).Where(p => p.ProfileId != user.ProfileId && store.ConnectionBetween(user.ProfileId, p.ProfileId) == null).ToList();
            return Json.Ok(explore);
        }));

        app.MapPut("/MobileAPIV2/Profile/LanguagePref", (HttpContext context, string languageCode) => WithUser(context, store, auth, user =>
        {
            if (string.IsNullOrWhiteSpace(languageCode)) return Json.Error(400, "A language code is needed.");
            user.LanguageCode = languageCode;
            return Json.Ok(new { });
        }));

        app.MapGet("/api/GetNotificationTotal", (HttpContext context) => WithUser(context, store, auth, user =>
            Json.Ok(new NotificationTotal
            {
                Notifications = user.Notifications.Count(n => n.Unread),
                Messages = user.UnreadMessages,
                ConnectionRequests = user.ConnectionRequests,
            })));

        // Pages count from 0; fetching a page marks its notifications read unless MarkRead=false.
        app.MapGet("/MobileAPIV2/Notifications", (HttpContext context, int? pageNumber, int? numberOfRows, bool? markRead) => WithUser(context, store, auth, user =>
        {
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            var all = user.Notifications.OrderByDescending(n => n.Timestamp).ToList();
            var page = all.Skip((pageNumber ?? 0) * rows).Take(rows).ToList();
            var dto = Paged(new NotificationsDTO { Notifications = Copy(page) }, all.Count, rows, pageNumber ?? 0, page.Count);
            if (markRead ?? true) page.ForEach(n => n.Unread = false);
            return Json.Ok(dto);
        }));

        app.MapPut("/MobileAPIV2/notifications/MarkRead", (HttpContext context, int notificationId) => WithUser(context, store, auth, user =>
        {
            var notification = user.Notifications.FirstOrDefault(n => n.NotificationId == notificationId);
            if (notification == null) return Json.Error(404, "No such notification.");
            notification.Unread = false;
            return Results.Text("OK");
        }));

        // A time cursor: the posts older than pageStartDate (DateTime.MaxValue for the newest), none
        // by someone the user blocked or who blocked the user.
        app.MapGet("/MobileAPIV2/UnifiedFeed", (HttpContext context, string pageStartDate, int? pageNumber, int? numberOfRows) => WithUser(context, store, auth, user =>
        {
            var start = DateTime.TryParse(pageStartDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed) ? parsed : DateTime.MaxValue;
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            var older = store.Data.Feed.Where(p => !p.Removed && p.Timestamp < start && !store.BlockedEitherWay(user.ProfileId, p.Poster?.ProfileId ?? 0))
                .OrderByDescending(p => p.Timestamp).ToList();
            var page = older.Take(rows).ToList();
            return Json.Ok(Paged(new FeedDTO { Posts = Copy(page).Select(p => store.ForUser(p, user)).ToList() }, older.Count, rows, pageNumber ?? 0, page.Count));
        }));

        app.MapGet("/api/GetMessageThreads", (HttpContext context, int? pageNumber, int? pageSize) => WithUser(context, store, auth, user =>
        {
            var rows = pageSize is > 0 ? pageSize.Value : int.MaxValue;
            return Json.Ok(user.MessageThreads.OrderByDescending(t => t.LatestMessageSentUtc)
                .Skip((int)Math.Min((long)(pageNumber ?? 0) * rows, int.MaxValue)).Take(rows).ToList());
        }));
    }

    /// <summary>Runs the handler for the signed-in user under the store's lock; 401 without one.</summary>
    public static IResult WithUser(HttpContext context, Store store, Auth auth, Func<User, IResult> handler)
    {
        var user = auth.CurrentUser(context);
        if (user == null) return Auth.Unauthorized();
        lock (store.Lock) return handler(user);
    }

    private static T Paged<T>(T dto, int totalRows, int rows, int pageNumber, int pageRows) where T : StudentEngage.Models.Base_Classes.PagedResponseDTO
    {
        dto.TotalRows = totalRows;
        dto.TotalPages = (totalRows + rows - 1) / rows;
        dto.PageNumber = pageNumber;
        dto.PageRows = pageRows;
        return dto;
    }

    /// <summary>A deep copy, so a reply never shares objects with the store.</summary>
    private static T Copy<T>(T value) =>
        value == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, Json.Settings), Json.Settings);
}
