// Stands in for the backend's group calls: ITorrarelApi's /api/groups... (lists by status and name,
// join, invitations and their answers, create, each setting, photo, members, admins and the people
// who are neither, delete, files and images), /api/profiles/search, and ITorrarelApiV2's group with
// its feed, viewable members and description. Every call needs a signed-in user; changes need an admin.
using Newtonsoft.Json;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Profile;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class GroupRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // requestedStatus is GroupMembershipStatus's text ("Invited, Member, Suggested, Admin").
        app.MapGet("/api/groups", (HttpContext context, string startsWith, string requestedStatus, int? pageNumber, int? pageSize) => WithUser(context, store, auth, user =>
        {
            Enum.TryParse<GroupMembershipStatus>(requestedStatus, true, out var wanted);
            var groups = store.Data.Groups.Where(g => g.InstitutionId == user.InstitutionId && (g.StatusOf(user.ProfileId) & wanted) != 0
                                                      && g.GroupName.StartsWith(startsWith ?? "", StringComparison.OrdinalIgnoreCase))
                .OrderBy(g => g.GroupName).Select(g => g.ToDto(user.ProfileId));
            return Json.Ok(Page(groups, pageNumber, pageSize));
        }));

        app.MapGet("/api/groups/{id:int}", (HttpContext context, int id) => WithGroup(context, store, auth, id, false, (user, group) =>
            Json.Ok(group.ToDto(user.ProfileId))));

        app.MapGet("/MobileAPI/Action/Groups/GetGroup/id", (HttpContext context, int id, int? pageNumber, int? numberOfRows) => WithGroup(context, store, auth, id, false, (user, group) =>
            Json.Ok(group.ToDto(user.ProfileId, Page(store.Data.Feed.Where(p => p.PostType == PostType.Group && p.FeedId == group.ID && !p.Removed).OrderByDescending(p => p.Timestamp), pageNumber, numberOfRows)
                .Select(p => store.ForUser(p, user)).ToList()))));

        // A private group asks for its password: a wrong one answers false and changes nothing.
        app.MapPost("/api/groups/{id:int}/join", (HttpContext context, int id, string password) => WithGroup(context, store, auth, id, false, (user, group) =>
        {
            if (group.Private && password != group.Password) return Json.Ok(false);
            Join(group, user.ProfileId);
            return Json.Ok(true);
        }));

        app.MapPost("/api/groups/{id:int}/accept-invitation", (HttpContext context, int id) => WithGroup(context, store, auth, id, false, (user, group) =>
        {
            if (!group.InvitedIds.Contains(user.ProfileId)) return Json.Error(400, "There is no invitation to this group.");
            Join(group, user.ProfileId);
            return Json.Ok(true);
        }));

        app.MapPost("/api/groups/{id:int}/reject-invitation", (HttpContext context, int id) => WithGroup(context, store, auth, id, false, (user, group) =>
            Json.Ok(group.InvitedIds.Remove(user.ProfileId))));

        app.MapPost("/api/groups", async (HttpContext context) =>
        {
            var create = await Json.ReadBody<ApiCreateGroupDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (string.IsNullOrWhiteSpace(create?.GroupName)) return Json.Error(400, "A group needs a name.");
                if (create.Private && string.IsNullOrWhiteSpace(create.Password)) return Json.Error(400, "A private group needs a password.");
                var group = new Group
                {
                    ID = store.Data.Groups.Select(g => g.ID).DefaultIfEmpty(0).Max() + 1, InstitutionId = user.InstitutionId,
                    GroupName = create.GroupName, Description = create.Description, Private = create.Private,
                    Password = create.Private ? create.Password : null, GroupIsReadOnly = create.GroupIsReadOnly,
                    Website = create.Website, WebsiteName = create.WebsiteName,
                };
                group.MemberIds.Add(user.ProfileId);
                group.AdminIds.Add(user.ProfileId);
                foreach (var id in (create.MemberIDs ?? new int[0]).Concat(create.AdminIDs ?? new int[0]))
                    if (store.UserById(id)?.InstitutionId == user.InstitutionId) Join(group, id);
                foreach (var id in create.AdminIDs ?? new int[0])
                    if (group.MemberIds.Contains(id) && !group.AdminIds.Contains(id)) group.AdminIds.Add(id);
                if (!string.IsNullOrEmpty(create.Image)) SetPhoto(context, store, group, create.Image);
                store.Data.Groups.Add(group);
                return Json.Ok(group.ToDto(user.ProfileId));
            });
        });

        app.MapDelete("/api/groups/{id:int}", (HttpContext context, int id) => WithGroup(context, store, auth, id, true, (user, group) =>
            Json.Ok(store.Data.Groups.Remove(group))));

        // The settings: each value is a JSON literal in the query (data) or the body.
        Setting(app, store, auth, "display-name", (g, v) => { if (string.IsNullOrWhiteSpace(v)) return false; g.GroupName = v; return true; });
        Setting(app, store, auth, "website", (g, v) => { g.Website = v; return true; });
        Setting(app, store, auth, "website-name", (g, v) => { g.WebsiteName = v; return true; });
        app.MapPost("/api/groups/{id:int}/read-only", (HttpContext context, int id, bool isReadOnly) => WithGroup(context, store, auth, id, true, (user, group) =>
        {
            group.GroupIsReadOnly = isReadOnly;
            return Json.Ok(true);
        }));
        app.MapPost("/api/groups/{id:int}/change-password", async (HttpContext context, int id) =>
        {
            var password = Unquote(await new StreamReader(context.Request.Body).ReadToEndAsync());
            return WithGroup(context, store, auth, id, true, (user, group) =>
            {
                if (string.IsNullOrWhiteSpace(password)) return Json.Error(400, "A private group needs a password.");
                group.Private = true;
                group.Password = password;
                return Json.Ok(true);
            });
        });
        app.MapPost("/api/groups/{id:int}/photo", async (HttpContext context, int id) =>
        {
            var image = Unquote(await new StreamReader(context.Request.Body).ReadToEndAsync());
            return WithGroup(context, store, auth, id, true, (user, group) =>
                string.IsNullOrEmpty(image) ? Json.Error(400, "No image.") : Json.Ok(SetPhoto(context, store, group, image)));
        });
        app.MapGet("/groups/{id:int}/photo", (int id) =>
        {
            lock (store.Lock)
                return store.GroupPhotos.TryGetValue(id, out var bytes) ? Results.Bytes(bytes, "image/jpeg") : Results.NotFound();
        });

        app.MapPut("/MobileApiV2/Groups/SaveGroupDescription", (HttpContext context, int groupId, string description) => WithGroup(context, store, auth, groupId, true, (user, group) =>
        {
            group.Description = description;
            return Json.Ok(new { });
        }));

        // People: members, admins, and those who are neither, by name.
        app.MapGet("/api/groups/{groupId:int}/members", (HttpContext context, int groupId, string filter, int? pageNumber, int? pageSize) => WithGroup(context, store, auth, groupId, false, (user, group) =>
            Json.Ok(Page(People(store, user, filter, p => group.MemberIds.Contains(p.ProfileId)), pageNumber, pageSize))));
        app.MapGet("/api/groups/{groupId:int}/admins", (HttpContext context, int groupId, string filter, int? pageNumber, int? pageSize) => WithGroup(context, store, auth, groupId, false, (user, group) =>
            Json.Ok(Page(People(store, user, filter, p => group.AdminIds.Contains(p.ProfileId)), pageNumber, pageSize))));
        app.MapGet("/api/groups/{id:int}/non-members", (HttpContext context, int id, string filter, int? pageNumber, int? pageSize) => WithGroup(context, store, auth, id, true, (user, group) =>
            Json.Ok(Page(People(store, user, filter, p => !group.MemberIds.Contains(p.ProfileId) && !group.InvitedIds.Contains(p.ProfileId)), pageNumber, pageSize))));
        app.MapGet("/api/groups/{id:int}/non-admins", (HttpContext context, int id, string filter, int? pageNumber, int? pageSize) => WithGroup(context, store, auth, id, true, (user, group) =>
            Json.Ok(Page(People(store, user, filter, p => group.MemberIds.Contains(p.ProfileId) && !group.AdminIds.Contains(p.ProfileId)), pageNumber, pageSize))));
        app.MapGet("/api/profiles/search", (HttpContext context, string startsWith, int? pageNumber, int? pageSize) => WithUser(context, store, auth, user =>
            Json.Ok(Page(People(store, user, startsWith, p => p.ProfileId != user.ProfileId), pageNumber, pageSize))));
        app.MapGet("/MobileAPI/GroupMembership/Viewable", (HttpContext context, int groupId, int? skip, int? take) => WithGroup(context, store, auth, groupId, false, (user, group) =>
            Json.Ok(People(store, user, null, p => group.MemberIds.Contains(p.ProfileId)).Skip(skip ?? 0).Take(take ?? int.MaxValue)
                .Select(p => new UserProfileSummaryDTO { Id = p.ID, DisplayName = p.DisplayName, ImageUrl = p.ImageURL }).ToList())));

        // Member changes: the profile id is a JSON literal in the query.
        app.MapPost("/api/groups/{id:int}/invitations", (HttpContext context, int id, string profileId) => Member(context, store, auth, id, profileId, (group, p) =>
        {
            if (group.MemberIds.Contains(p) || group.InvitedIds.Contains(p)) return false;
            group.InvitedIds.Add(p);
            return true;
        }));
        app.MapPost("/api/groups/{id:int}/remove-member", (HttpContext context, int id, string data) => Member(context, store, auth, id, data, (group, p) =>
        {
            group.AdminIds.Remove(p);
            return group.MemberIds.Remove(p);
        }));
        app.MapPost("/api/groups/{id:int}/add-admin", (HttpContext context, int id, string data) => Member(context, store, auth, id, data, (group, p) =>
        {
            if (!group.MemberIds.Contains(p) || group.AdminIds.Contains(p)) return false;
            group.AdminIds.Add(p);
            return true;
        }));
        // A group left without admins is deleted.
        app.MapPost("/api/groups/{id:int}/remove-admin", (HttpContext context, int id, string data) => Member(context, store, auth, id, data, (group, p) =>
        {
            if (!group.AdminIds.Remove(p)) return false;
            if (group.AdminIds.Count == 0) store.Data.Groups.Remove(group);
            return true;
        }));

        // skip and take page these; sortBy is FileName, Date or Author, sortOrder Asc or Desc.
        app.MapGet("/api/groups-files", (HttpContext context, int groupId, int? skip, int? take, string sortBy, string sortOrder) => WithGroup(context, store, auth, groupId, false, (user, group) =>
            Json.Ok(Sorted(group.Files, sortBy, sortOrder).Skip(skip ?? 0).Take(take ?? int.MaxValue).ToList())));
        app.MapGet("/api/groups-images", (HttpContext context, int groupId, int? skip, int? take, string sortBy, string sortOrder) => WithGroup(context, store, auth, groupId, false, (user, group) =>
            Json.Ok(Sorted(group.Images, sortBy, sortOrder).Skip(skip ?? 0).Take(take ?? int.MaxValue).ToList())));
    }

    /// <summary>Runs the handler with the user and the group: 404 for no such group, 403 when it needs an admin and the user is none.</summary>
    private static IResult WithGroup(HttpContext context, Store store, Auth auth, int id, bool adminOnly, Func<User, Group, IResult> handler) =>
        WithUser(context, store, auth, user =>
        {
            var group = store.Group(id, user);
            if (group == null) return Json.Error(404, "There is no such group.");
            if (adminOnly && !group.AdminIds.Contains(user.ProfileId)) return Json.Error(403, "Only the group's admins may do that.");
            return handler(user, group);
        });

    private static void Setting(WebApplication app, Store store, Auth auth, string name, Func<Group, string, bool> set) =>
        app.MapPost($"/api/groups/{{id:int}}/{name}", (HttpContext context, int id, string data) => WithGroup(context, store, auth, id, true, (user, group) =>
            set(group, Unquote(data)) ? Json.Ok(true) : Json.Error(400, $"That {name} is not allowed.")));

    private static IResult Member(HttpContext context, Store store, Auth auth, int id, string profileId, Func<Group, int, bool> change) =>
        WithGroup(context, store, auth, id, true, (user, group) =>
            int.TryParse(Unquote(profileId), out var p) && store.UserById(p)?.InstitutionId == user.InstitutionId && change(group, p)
                ? Json.Ok(true)
                : Json.Error(400, "That change does not fit this person."));

    private static void Join(Group group, int profileId)
    {
        group.InvitedIds.Remove(profileId);
        if (!group.MemberIds.Contains(profileId)) group.MemberIds.Add(profileId);
    }

    /// <summary>Keeps the photo and gives the address it is served at.</summary>
    private static string SetPhoto(HttpContext context, Store store, Group group, string base64)
    {
        store.GroupPhotos[group.ID] = Convert.FromBase64String(base64);
        return group.GroupImageURL = $"{context.Request.Scheme}://{context.Request.Host}/groups/{group.ID}/photo?v={Guid.NewGuid():N}";
    }

    /// <summary>The people at the user's institution whose names hold the filter, by name, with the connections they share with the user.</summary>
    private static IEnumerable<ApiProfileSummaryDTO> People(Store store, User user, string filter, Func<User, bool> which) =>
        store.Data.Users.Where(u => u.InstitutionId == user.InstitutionId && which(u)
                                    && (u.DisplayName ?? "").Contains(filter ?? "", StringComparison.OrdinalIgnoreCase))
            .OrderBy(u => u.DisplayName)
            .Select(u => new ApiProfileSummaryDTO { ID = u.ProfileId, DisplayName = u.DisplayName, ImageURL = u.ImageUrl, Title = u.UserType, UserRoleId = u.UserRoleId,
                                                    MutualConnections = store.MutualConnections(user.ProfileId, u.ProfileId) });

    private static IEnumerable<PostedFileDTO> Sorted(IEnumerable<PostedFileDTO> files, string sortBy, string sortOrder)
    {
        Func<PostedFileDTO, object> key = sortBy switch { "FileName" => f => f.FileName, "Author" => f => f.PostedBy, _ => f => f.PostedOn };
        return string.Equals(sortOrder, "Asc", StringComparison.OrdinalIgnoreCase) ? files.OrderBy(key) : files.OrderByDescending(key);
    }

    /// <summary>A value the app sends as a JSON literal ("\"name\"", "42"), as plain text.</summary>
    private static string Unquote(string value)
    {
        if (value == null) return null;
        try { return JsonConvert.DeserializeObject<object>(value)?.ToString(); }
        catch (JsonException) { return value; }
    }
}
