// Stands in for the backend's events, things to do and benefits: ITorrarelApiV2's /MobileAPI/Events,
// /MobileAPI/Action/Events (GetEventById, JoinEvent, LeaveEvent), /MobileAPI/ToDoItems and
// /MobileAPI/Benefits (a page of previews, or one item by ?id), and ITorrarelApi's
// /api/events/{eventId}/attendees. Every call here needs a signed-in user.
using StudentEngage.Models.Dtos.Benefits;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.ToDoItems;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class EventRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        app.MapGet("/MobileAPI/Events/", (HttpContext context, int? pageNumber, int? pageSize) => HomeRoutes.WithUser(context, store, auth, user =>
            Json.Ok(Page(store.Data.Events.OrderBy(e => e.StartsAtUtc), pageNumber, pageSize)
                .Select(e => new ApiEventPreviewDTO { ID = e.ID, Name = e.Name, ImageURL = e.ImageURL, StartsAtUtc = e.StartsAtUtc, EndsAtUtc = e.EndsAtUtc }).ToList())));

        app.MapGet("/MobileAPI/Action/Events/GetEventById/{id:int}", (HttpContext context, int id) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var e = store.Data.Events.FirstOrDefault(x => x.ID == id);
            if (e == null) return Json.Error(404, "No such event.");
            return Json.Ok(new ApiEventDTO
            {
                ID = e.ID, Name = e.Name, ImageURL = e.ImageURL, StartsAtUtc = e.StartsAtUtc, EndsAtUtc = e.EndsAtUtc,
                Address = e.Address, Location = e.Location, Latitude = e.Latitude, Longitude = e.Longitude,
                EventDetails = e.EventDetails, AdditionalInformation = e.AdditionalInformation, Telephone = e.Telephone,
                WebsiteName = e.WebsiteName, Website = e.Website, CanJoin = e.CanJoin,
                NumberOfAttendees = e.Attendees.Count, UserIsAttending = e.Attendees.Contains(user.ProfileId),
            });
        }));

        app.MapPut("/MobileAPI/Action/Events/JoinEvent/{id:int}", (HttpContext context, int id) =>
            Attend(context, id, (e, user) => { if (!e.Attendees.Contains(user.ProfileId)) e.Attendees.Add(user.ProfileId); }));

        app.MapPut("/MobileAPI/Action/Events/LeaveEvent/{id:int}", (HttpContext context, int id) =>
            Attend(context, id, (e, user) => e.Attendees.Remove(user.ProfileId)));

        // Those attending whose names start with startsWith, skip and take over them in name order.
        app.MapGet("/api/events/{eventId:int}/attendees", (HttpContext context, int eventId, int? skip, int? take, string startsWith) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var e = store.Data.Events.FirstOrDefault(x => x.ID == eventId);
            if (e == null) return Json.Error(404, "No such event.");
            var people = e.Attendees.Select(store.Summary)
                .Where(u => string.IsNullOrEmpty(startsWith) || u.DisplayName.StartsWith(startsWith, StringComparison.OrdinalIgnoreCase))
                .OrderBy(u => u.DisplayName)
                .Skip(skip ?? 0).Take(take is > 0 ? take.Value : int.MaxValue);
            return Json.Ok(people.ToList());
        }));

        app.MapGet("/MobileAPI/ToDoItems/", (HttpContext context, int? id, int? pageNumber, int? pageSize) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            if (id != null)
                return store.Data.ThingsToDo.FirstOrDefault(x => x.ID == id) is { } item ? Json.Ok(item) : Json.Error(404, "No such thing to do.");
            return Json.Ok(Page(store.Data.ThingsToDo, pageNumber, pageSize)
                .Select(t => new ApiToDoItemPreviewDTO { ID = t.ID, Name = t.Name, ImageURL = t.ImageURL, Details = t.Details }).ToList());
        }));

        app.MapGet("/MobileAPI/Benefits/", (HttpContext context, int? id, int? pageNumber, int? pageSize) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            if (id != null)
                return store.Data.Benefits.FirstOrDefault(x => x.ID == id) is { } benefit ? Json.Ok(benefit) : Json.Error(404, "No such benefit.");
            return Json.Ok(Page(store.Data.Benefits, pageNumber, pageSize)
                .Select(b => new ApiBenefitPreviewDTO { ID = b.ID, Name = b.Name, ImageURL = b.ImageURL, StartsAtUtc = b.StartsAtUtc, ExpiresOnUtc = b.ExpiresOnUtc }).ToList());
        }));

        IResult Attend(HttpContext context, int id, Action<Event, User> change) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var e = store.Data.Events.FirstOrDefault(x => x.ID == id);
            if (e == null) return Json.Error(404, "No such event.");
            if (!e.CanJoin) return Json.Error(400, "This event cannot be joined.");
            change(e, user);
            return Json.Ok(new { });
        });
    }
}
