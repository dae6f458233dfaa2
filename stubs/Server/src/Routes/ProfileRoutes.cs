// Stands in for the backend's profile and connection calls: ITorrarelApiV2's /MobileAPIV2/Profile
// (and its DisplayName, Bio, Hobbies, Privacy and Image), /MobileAPIV2/Connections, and
// ITorrarelApi's /api/CanChangeDisplayName and /api/connections/... (requests, answers, removal,
// blocking). Every call here needs a signed-in user; /profile-images/{id} serves uploaded photos.
using Newtonsoft.Json;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Connections;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Property_Classes;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class ProfileRoutes
{
    private const int BioLimit = 140;

    public static void Map(WebApplication app, Store store, Auth auth)
    {

        // Whom the viewer may see: not someone who blocked them, and only at their own institution.
        User Target(User viewer, int profileId)
        {
            var target = store.UserById(profileId);
            return target == null || target.InstitutionId != viewer.InstitutionId || store.IsBlocked(profileId, viewer.ProfileId) ? null : target;
        }

        // A private profile shows its bio and posts only to its owner and connections; someone who
        // blocked the viewer shows as Blocked, without bio or posts.
        app.MapGet("/MobileAPIV2/Profile", (HttpContext context, int profileId, int? pageNumber, int? numberOfRows) => WithUser(context, store, auth, user =>
        {
            var blockedBy = store.IsBlocked(profileId, user.ProfileId);
            if ((blockedBy ? store.UserById(profileId) : Target(user, profileId)) is not { } target) return Json.Error(404, "No such profile.");
            var own = target == user;
            var status = own ? ConnectionStatus.Connected : blockedBy ? ConnectionStatus.Blocked : store.ProfileStatus(user.ProfileId, profileId);
            var open = own || status == ConnectionStatus.Connected;
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            var posts = store.Data.Feed.Where(p => open && !p.Removed && p.Poster?.ProfileId == profileId).OrderByDescending(p => p.Timestamp).ToList();
            return Json.Ok(new ProfileDTO
            {
                ProfileId = profileId, DisplayName = target.DisplayName, ImageUrl = target.ImageUrl, UserType = target.UserType,
                ConnectionStatus = status, Private = target.Private, CanEditName = own && target.CanChangeDisplayName,
                Engagement = store.Engagement(profileId),
                About = new AboutInfo { BioEnabled = true, Bio = !blockedBy && (open || !target.Private) ? target.Bio : null },
                Feed = posts.Skip((pageNumber ?? 0) * rows).Take(rows).Select(p => store.ForUser(p, user)).ToList(),
                TotalRows = posts.Count, PageNumber = pageNumber ?? 0,
            });
        }));

        app.MapGet("/api/CanChangeDisplayName", (HttpContext context) => WithUser(context, store, auth, user =>
            Results.Text(user.CanChangeDisplayName ? "true" : "false", "application/json")));

        app.MapPut("/MobileAPIV2/Profile/DisplayName", (HttpContext context, string name) => WithUser(context, store, auth, user =>
        {
            if (!user.CanChangeDisplayName) return Json.Error(403, "Your display name cannot be changed.");
            if (string.IsNullOrWhiteSpace(name)) return Json.Error(400, "A display name is needed.");
            user.DisplayName = name.Trim();
            return Json.Ok(new { });
        }));

        app.MapPut("/MobileAPIV2/Profile/Bio", (HttpContext context, string bio) => WithUser(context, store, auth, user =>
        {
            if ((bio ?? "").Length > BioLimit) return Json.Ok(new ApiResponseDTO { Success = false, Message = $"A bio has at most {BioLimit} characters." });
            user.Bio = bio;
            return Json.Ok(new ApiResponseDTO { Success = true });
        }));

        // The catalogue, each entry marked when the profile has chosen it.
        app.MapGet("/MobileAPIV2/Profile/Hobbies", (HttpContext context, int profileId) => WithUser(context, store, auth, user =>
        {
            if (Target(user, profileId) is not { } target) return Json.Error(404, "No such profile.");
            return Json.Ok(new HobbiesAndInterestsDTO
            {
                HobbiesAndInterests = store.Data.Hobbies.Select(h => new HobbyDTO { Id = h.Id, Title = h.Title, IsSelected = target.HobbyIds.Contains(h.Id) }).ToList()
            });
        }));

        app.MapPut("/MobileAPIV2/Profile/Hobbies", async (HttpContext context) =>
        {
            var chosen = await Json.ReadBody<List<HobbyDTO>>(context.Request) ?? new();
            return WithUser(context, store, auth, user =>
            {
                user.HobbyIds = chosen.Where(h => h.IsSelected && store.Data.Hobbies.Any(c => c.Id == h.Id)).Select(h => h.Id).Distinct().ToList();
                return Json.Ok(new { });
            });
        });

        app.MapPut("/MobileAPIV2/Profile/Privacy", (HttpContext context, bool privateProfile) => WithUser(context, store, auth, user =>
        {
            user.Private = privateProfile;
            return Json.Ok(new { });
        }));

        // The body is the photo in base64, bare or as a JSON string.
        app.MapPut("/MobileAPIV2/Profile/Image", async (HttpContext context) =>
        {
            var text = (await new StreamReader(context.Request.Body).ReadToEndAsync()).Trim();
            if (text.StartsWith('"')) text = JsonConvert.DeserializeObject<string>(text);
            var bytes = new Span<byte>(new byte[text?.Length ?? 0]);
            if (string.IsNullOrEmpty(text) || !Convert.TryFromBase64String(text, bytes, out _)) return Json.Error(400, "The image is not base64.");
            return WithUser(context, store, auth, user =>
            {
                user.ImageData = text;
                user.ImageUrl = $"{context.Request.Scheme}://{context.Request.Host}/profile-images/{user.ProfileId}";
                return Json.Ok(new { });
            });
        });

        app.MapGet("/profile-images/{id:int}", (int id) =>
        {
            lock (store.Lock)
                return store.UserById(id)?.ImageData is { } data ? Results.Bytes(Convert.FromBase64String(data), "image/jpeg") : Results.NotFound();
        });

        // A profile's connections whose list status is among the status flags, by name; another
        // person's list shows their connections only.
        app.MapGet("/MobileAPIV2/Connections", (HttpContext context, int status, int? pageNumber, int profileId, int? numberOfRows, string nameFilter) => WithUser(context, store, auth, user =>
        {
            if (profileId != user.ProfileId) status &= (int)ConnectionStatus.Approved;
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            var all = store.Data.Connections
                .Where(c => (c.From == profileId || c.To == profileId) && ((int)Store.ListStatus(c, profileId) & status) != 0)
                .Select(c => (c, other: store.UserById(c.Other(profileId))))
                .Where(x => x.other != null && !store.IsBlocked(user.ProfileId, x.other.ProfileId) && !store.IsBlocked(x.other.ProfileId, user.ProfileId)
                            && (string.IsNullOrEmpty(nameFilter) || x.other.DisplayName.Contains(nameFilter, StringComparison.OrdinalIgnoreCase)))
                .OrderBy(x => x.other.DisplayName).ToList();
            var page = all.Skip((pageNumber ?? 0) * rows).Take(rows).Select(x => new StudentEngage.Models.MobileApi.ConnectionDto
            {
                ID = x.c.Id, ProfileId = x.other.ProfileId, DisplayName = x.other.DisplayName, ImageURL = x.other.ImageUrl,
                Title = x.other.UserType, ConnectionStatus = Store.ListStatus(x.c, profileId),
            }).ToList();
            return Json.Ok(new ConnectionsDTO { Connections = page, TotalRows = all.Count, PageNumber = pageNumber ?? 0, PageRows = page.Count });
        }));

        IResult Answer(User user, Connection c) => Json.Ok(new ApiConnectionDTO
        {
            ID = c.Id, ConnectedProfileID = c.Other(user.ProfileId), DisplayName = store.UserById(c.Other(user.ProfileId))?.DisplayName,
            Status = store.ProfileStatus(user.ProfileId, c.Other(user.ProfileId)),
        });

        // A request to the profile; asking someone who already asked the user connects the two.
        app.MapPost("/api/connections/by-profile-id/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (id == user.ProfileId || Target(user, id) == null || store.IsBlocked(user.ProfileId, id)) return Json.Error(404, "No such profile.");
            var c = store.ConnectionBetween(user.ProfileId, id);
            if (c?.Status == ConnectionStatus.Requested && c.To == user.ProfileId) c.Status = ConnectionStatus.Approved;
            else if (c == null || c.Status == ConnectionStatus.Rejected)
            {
                store.Data.Connections.Remove(c);
                c = new Connection { Id = store.Data.Connections.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1, From = user.ProfileId, To = id, Status = ConnectionStatus.Requested };
                store.Data.Connections.Add(c);
            }
            return Answer(user, c);
        }));

        // The answer to a request the profile sent the user: "=Connected" accepts, "=Rejected" declines.
        app.MapPost("/api/connections/status-by-profile-id/{profileId:int}", (HttpContext context, int profileId, string status) => WithUser(context, store, auth, user =>
        {
            var c = store.ConnectionBetween(user.ProfileId, profileId);
            if (c == null || c.Status != ConnectionStatus.Requested || c.To != user.ProfileId) return Json.Error(404, "No request from this profile.");
            if (!Enum.TryParse<ConnectionStatus>((status ?? "").TrimStart('='), out var answer) || (answer != ConnectionStatus.Connected && answer != ConnectionStatus.Rejected))
                return Json.Error(400, "The answer is Connected or Rejected.");
            c.Status = answer;
            return Answer(user, c);
        }));

        app.MapDelete("/api/connections/by-profile-id/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            var c = store.ConnectionBetween(user.ProfileId, id);
            if (c == null) return Json.Error(404, "No connection with this profile.");
            store.Data.Connections.Remove(c);
            return Results.Text("OK");
        }));

        app.MapPost("/api/connections/{id:int}/block", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (id == user.ProfileId || Target(user, id) == null) return Json.Error(404, "No such profile.");
            if (!store.IsBlocked(user.ProfileId, id)) store.Data.Blocks.Add(new Block(user.ProfileId, id));
            return Results.Text("OK");
        }));

        app.MapPost("/api/connections/{id:int}/unblock", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.Data.Blocks.Remove(new Block(user.ProfileId, id)) ? Results.Text("OK") : Json.Error(404, "This profile is not blocked.")));
    }
}
