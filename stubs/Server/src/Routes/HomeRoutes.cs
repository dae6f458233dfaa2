// Stands in for the backend's calls behind the main screen: ITorrarelApiV2's /MobileAPIV2/Home,
// /MobileAPIV2/Explore, /MobileAPIV2/UnifiedFeed, /MobileAPIV2/Notifications (and MarkRead),
// /MobileAPIV2/Profile/LanguagePref, and ITorrarelApi's /api/GetNotificationTotal and
// /api/GetMessageThreads. Every call here needs a signed-in user.
using System.Globalization;
using Newtonsoft.Json;
using StudentEngage.Models;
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
        // The groups at the user's institution that the user is not in.
        List<BasicGroup> GroupsNotIn(User user) => store.Data.Groups.Where(g => g.InstitutionId == user.InstitutionId && !g.MemberIds.Contains(user.ProfileId))
            .Select(g => new BasicGroup { GroupId = g.ID, Name = g.GroupName, Description = g.Description, ImageUrl = g.GroupImageURL }).ToList();

        app.MapGet("/MobileAPIV2/Home", (HttpContext context) => WithUser(context, store, auth, user =>
        {
            // The shared home content, with the user's own profile, counts, institution and suggested groups.
            var home = Copy(store.Data.Home) ?? new HomeDTO();
            var institution = store.Institution(user.InstitutionId);
            home.ProfileInfo = new BasicProfile { ProfileId = user.ProfileId, DisplayName = user.DisplayName, ImageURL = user.ImageUrl };
            home.Engagement = store.Engagement(user.ProfileId);
            home.MyInstitution = string.IsNullOrEmpty(institution?.CollegeUrl) ? null
                : new FeatureLink { IconId = "ic_college", Title = institution.Name, Type = LinkType.URL, Value = institution.CollegeUrl };
            home.SuggestedGroups = GroupsNotIn(user);
            home.Applications ??= new();
            home.QuickLinks ??= new();
            return Json.Ok(home);
        }));

        // What the user has not joined, attended or followed, every thing to do and benefit, and the
        // people the user has no connection or block with.
        app.MapGet("/MobileAPIV2/Explore", (HttpContext context) => WithUser(context, store, auth, user => Json.Ok(new ExploreDTO
        {
            SuggestedGroups = GroupsNotIn(user),
            SuggestedPages = store.Data.Pages.Where(p => !p.Archived && !p.Admins.Contains(user.ProfileId) && !p.Followers.Contains(user.ProfileId))
                .Select(p => new BasicPage { PageId = p.PageId, Name = p.PageName, Description = p.Information, ImageUrl = p.ImageUrl }).ToList(),
            WhatsOn = store.Data.Events.Where(e => !e.Attendees.Contains(user.ProfileId)).OrderBy(e => e.StartsAtUtc)
                .Select(e => new BasicEvent { EventId = e.ID, Title = e.Name, Description = e.EventDetails, DateOfEvent = e.StartsAtUtc }).ToList(),
            ThingsToDo = store.Data.ThingsToDo.Select(t => new BasicThingToDo { ThingToDoId = t.ID, Title = t.Name, Description = t.Details, ImageUrl = t.ImageURL }).ToList(),
            Benefits = store.Data.Benefits.Select(b => new BasicBenefit { BenefitId = b.ID, Name = b.Name, Description = b.Details, ImageUrl = b.ImageURL }).ToList(),
            SuggestedPeople = store.Colleagues(user, null)
                .Where(u => store.ConnectionBetween(user.ProfileId, u.ProfileId) == null && !store.BlockedEitherWay(user.ProfileId, u.ProfileId))
                .Select(u => new SuggestedProfile { ProfileId = u.ProfileId, DisplayName = u.DisplayName, ImageURL = u.ImageUrl, UserType = u.UserType, MutualConnections = store.MutualConnections(user.ProfileId, u.ProfileId) }).ToList(),
        })));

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
                Messages = user.MessageThreads.Sum(t => t.UnreadMessagesCount),
                ConnectionRequests = store.Data.Connections.Count(c => c.Status == ConnectionStatus.Requested && c.To == user.ProfileId),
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
            return Json.Ok(Page(user.MessageThreads.OrderByDescending(t => t.LatestMessageSentUtc), pageNumber, pageSize));
        }));
    }

    /// <summary>Runs the handler for the signed-in user under the store's lock; 401 without one.</summary>
    public static IResult WithUser(HttpContext context, Store store, Auth auth, Func<User, IResult> handler)
    {
        var user = auth.CurrentUser(context);
        if (user == null) return Auth.Unauthorized();
        lock (store.Lock) return handler(user);
    }

    /// <summary>Page pageNumber (from 0) of pageSize items; every item without a pageSize.</summary>
    public static List<T> Page<T>(IEnumerable<T> items, int? pageNumber, int? pageSize)
    {
        var size = pageSize is > 0 ? pageSize.Value : int.MaxValue;
        return items.Skip((int)Math.Min((long)(pageNumber ?? 0) * size, int.MaxValue)).Take(size).ToList();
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
