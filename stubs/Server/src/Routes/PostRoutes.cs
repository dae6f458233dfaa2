// Stands in for the backend's post calls: ITorrarelApi's profile and group posts (make, remove,
// like, unlike, comments), the attachment upload (Attachments/UploadToTemp), the report
// descriptions and reports, ITorrarelApiV2's GetViewableLikes, and a web page with an Open Graph title
// (/og/{name}) for the app's link previews. Every call but the web page needs a signed-in user.
using System.Net;
using System.Web;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.AbuseReportDescriptions;
using StudentEngage.Models.Dtos.Likes;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Server.Routes;

public static class PostRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {
        // A multipart upload (WebClient.UploadFile); the answer names where the file waits for its post.
        app.MapPost("/Attachments/UploadToTemp", async (HttpContext context) =>
        {
            if (auth.CurrentUser(context) == null) return Auth.Unauthorized();
            var file = (await context.Request.ReadFormAsync()).Files.FirstOrDefault();
            if (file == null) return Json.Error(400, "A file is needed.");
            using var bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            var location = $"temp/{Guid.NewGuid():N}/{Path.GetFileName(file.FileName)}";
            lock (store.Lock) store.Uploads[location] = bytes.ToArray();
            return Json.Ok(new { success = true, tempLocation = location });
        });

        app.MapGet("/uploads/{key}/{name}", (string key, string name) =>
        {
            lock (store.Lock)
                return store.Uploads.TryGetValue($"temp/{key}/{name}", out var bytes)
                    ? Results.File(bytes, name.EndsWith(".jpg") || name.EndsWith(".jpeg") ? "image/jpeg" : "application/octet-stream", name)
                    : Results.NotFound();
        });

        app.MapPost("/api/profiles/posts", Task<IResult> (HttpContext context) => MakePost(context, store, auth, PostType.Profile));
        app.MapPost("/api/groups/posts", Task<IResult> (HttpContext context) => MakePost(context, store, auth, PostType.Group));

        app.MapDelete("/api/profiles/posts/{id:int}", (HttpContext context, int id) => RemovePost(context, store, auth, id));
        app.MapDelete("/api/groups/posts/{id:int}", (HttpContext context, int id) => RemovePost(context, store, auth, id));

        foreach (var timeline in new[] { "profiles", "groups" })
        {
            app.MapPost($"/api/{timeline}/like-post", Task<IResult> (HttpContext context) => Like(context, store, auth, true));
            app.MapPost($"/api/{timeline}/unlike-post", Task<IResult> (HttpContext context) => Like(context, store, auth, false));

            // Oldest first, pages counted from 0.
            app.MapGet($"/api/{timeline}/posts/{{postId:int}}/comments", (HttpContext context, int postId, int? pageNumber, int? pageSize) =>
                HomeRoutes.WithUser(context, store, auth, user =>
                {
                    if (store.Post(postId) == null) return Json.Error(404, "No such post.");
                    return Json.Ok(HomeRoutes.Page(store.Activity(postId).Comments, pageNumber, pageSize));
                }));

            app.MapPost($"/api/{timeline}/comments", async (HttpContext context) =>
            {
                var comment = await Json.ReadBody<ApiCommentUpdateDTO>(context.Request);
                return HomeRoutes.WithUser(context, store, auth, user =>
                {
                    if (comment == null || store.Post(comment.ParentPostID) == null) return Json.Error(404, "No such post.");
                    var content = HttpUtility.UrlDecode(comment.Content ?? "");
                    if (string.IsNullOrWhiteSpace(content)) return Json.Error(400, "A comment needs text.");
                    var comments = store.Activity(comment.ParentPostID).Comments;
                    var added = new ApiCommentDTO
                    {
                        ID = store.Data.PostActivity.SelectMany(a => a.Comments).Select(c => c.ID).DefaultIfEmpty(700).Max() + 1,
                        ParentPostID = comment.ParentPostID,
                        Content = content,
                        PostedOnUtc = DateTime.UtcNow,
                        AuthorProfileID = user.ProfileId,
                        AuthorUsername = user.DisplayName,
                    };
                    comments.Add(added);
                    return Json.Ok(added);
                });
            });
        }

        app.MapGet("/api/profiles/posts/{id:int}", (HttpContext context, int id) => GetPost(context, store, auth, id, PostType.Profile));
        app.MapGet("/api/groups/posts/{id:int}", (HttpContext context, int id) => GetPost(context, store, auth, id, PostType.Group));

        // The post's likers (the route names its id "id" but sends it in the query).
        app.MapGet("/MobileAPI/Action/PostLikes/GetViewableLikes/id", (HttpContext context, int id, int? pageNumber, int? pageSize) =>
            HomeRoutes.WithUser(context, store, auth, user =>
            {
                var rows = pageSize is > 0 ? pageSize.Value : 100;
                return Json.Ok(store.Activity(id).LikedBy.Skip((pageNumber ?? 0) * rows).Take(rows).Select(store.UserById).Where(u => u != null)
                    .Select(u => new ApiLikeDTO { UserId = u.ProfileId, DisplayName = u.DisplayName, ProfileImageUrl = u.ImageUrl }).ToList());
            }));

        app.MapGet("/api/GetProfilePostReportDescription", (HttpContext context, int profilePostId) => ReportDescription(context, store, auth, profilePostId));
        app.MapGet("/api/GetGroupPostReportDescription", (HttpContext context, int groupPostId) => ReportDescription(context, store, auth, groupPostId));

        // The body is "=" and the URL-encoded message.
        app.MapPost("/api/profiles/{id:int}/report", async (HttpContext context, int id, string posttype, int? postid) =>
        {
            using var reader = new StreamReader(context.Request.Body);
            var body = await reader.ReadToEndAsync();
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                store.Reports.Add(new AbuseReport(user.ProfileId, id, posttype, postid ?? 0, WebUtility.UrlDecode(body.TrimStart('='))));
                return Results.Text("OK");
            });
        });

        // A web page for link previews: its name, dashes as spaces, is its Open Graph title.
        app.MapGet("/og/{name}", (string name) => Results.Content(
            $"<html><head><meta property=\"og:title\" content=\"{WebUtility.HtmlEncode(name.Replace('-', ' '))}\" /></head><body>{WebUtility.HtmlEncode(name)}</body></html>", "text/html"));
    }

    private static async Task<IResult> MakePost(HttpContext context, Store store, Auth auth, PostType type)
    {
        var update = await Json.ReadBody<ApiPostUpdateDTO>(context.Request);
        return HomeRoutes.WithUser(context, store, auth, user =>
        {
            if (update == null) return Json.Error(400, "A post is needed.");
            var images = (update.AttachedImages ?? new List<AttachedImage>()).Select(i => new AttachedImage { Filename = Path.GetFileName(i.Filename), Image = Stored(context, store, i.Filename) }).ToList();
            var files = (update.AttachedFiles ?? new List<AttachedFile>()).Select(f => new AttachedFile { Filename = Path.GetFileName(f.Filename), DownloadURL = Stored(context, store, f.Filename) }).ToList();
            if (images.Any(i => i.Image == null) || files.Any(f => f.DownloadURL == null))
                return Json.Error(400, "An attachment was not uploaded.");
            if (string.IsNullOrWhiteSpace(HttpUtility.UrlDecode(update.Content ?? "")) && images.Count + files.Count == 0) return Json.Error(400, "A post needs text or an attachment.");
            var timelineId = update.TimelineOwnerID > 0 ? update.TimelineOwnerID : user.ProfileId;
            var timelineName = type == PostType.Group
                ? store.Group(timelineId, user)?.GroupName ?? ""
                : store.UserById(timelineId)?.DisplayName ?? "";
            var post = store.AddPost(user, type, timelineId, timelineName, update.Content, images.Count > 0 ? images : null, files.Count > 0 ? files : null);
            return Json.Ok(new ApiPostDTO
            {
                ID = post.FeedPostId, PostedOnUtc = post.Timestamp, Content = post.Content.Body, AuthorProfileId = user.ProfileId,
                AuthorDisplayName = user.DisplayName, TimelineOwnerID = timelineId, TimelineOwnerName = timelineName,
            });
        });
    }

    /// <summary>The address an uploaded temp file is served at, or null when nothing was uploaded there.</summary>
    private static string Stored(HttpContext context, Store store, string tempLocation) =>
        tempLocation != null && store.Uploads.ContainsKey(tempLocation)
            ? $"{context.Request.Scheme}://{context.Request.Host}/uploads/{tempLocation.Substring("temp/".Length)}"
            : null;

    private static IResult RemovePost(HttpContext context, Store store, Auth auth, int id) => HomeRoutes.WithUser(context, store, auth, user =>
    {
        var post = store.Post(id);
        if (post == null) return Json.Error(404, "No such post.");
        if (post.Poster?.ProfileId != user.ProfileId && !(post.PostType == PostType.Profile && post.FeedId == user.ProfileId)
            && !(post.PostType == PostType.Group && store.Group(post.FeedId, user)?.AdminIds.Contains(user.ProfileId) == true))
            return Json.Error(403, "Only the author, the timeline's owner or the group's admins may remove a post.");
        post.Removed = true;
        return Results.Text("OK");
    });

    /// <summary>The post's id comes in the query as "data" (or as the body).</summary>
    private static async Task<IResult> Like(HttpContext context, Store store, Auth auth, bool like)
    {
        string data = context.Request.Query["data"];
        if (string.IsNullOrEmpty(data))
        {
            using var reader = new StreamReader(context.Request.Body);
            data = (await reader.ReadToEndAsync()).Trim('"', '=', ' ');
        }
        return HomeRoutes.WithUser(context, store, auth, user =>
        {
            if (!int.TryParse(data, out var id) || store.Post(id) == null) return Json.Error(404, "No such post.");
            var likedBy = store.Activity(id).LikedBy;
            likedBy.Remove(user.ProfileId);
            if (like) likedBy.Add(user.ProfileId);
            return Results.Text("OK");
        });
    }

    /// <summary>A post of that kind (a profile or a group post); 404 for one of the other kind.</summary>
    private static IResult GetPost(HttpContext context, Store store, Auth auth, int id, PostType type) => HomeRoutes.WithUser(context, store, auth, user =>
    {
        var post = store.Post(id);
        if (post == null || post.PostType != type) return Json.Error(404, "No such post.");
        store.ForUser(post, user);
        var activity = store.Activity(id);
        return Json.Ok(new ApiPostDTO
        {
            ID = id, PostedOnUtc = post.Timestamp, Content = post.Content?.URLDecodedBody, NumberOfLikes = activity.LikedBy.Count,
            LikedByUser = activity.LikedBy.Contains(user.ProfileId), NumberOfComments = activity.Comments.Count,
            PhotoURLs = post.Content?.AttachedImages?.Select(i => i.Image).ToList(), AttachedFiles = post.Content?.AttachedFiles,
            AuthorDisplayName = post.Poster?.DisplayName, AuthorProfileId = post.Poster?.ProfileId ?? 0,
            AuthorProfileImageURL = post.Poster?.ImageURL, TimelineOwnerID = post.FeedId, TimelineOwnerName = post.TimelineOwnerText,
        });
    });

    private static IResult ReportDescription(HttpContext context, Store store, Auth auth, int id) => HomeRoutes.WithUser(context, store, auth, user =>
    {
        var post = store.Post(id);
        return post == null
            ? Json.Error(404, "No such post.")
            : Json.Ok(new AbuseReportingDescriptionDTO { Content = post.Content?.URLDecodedBody, AuthorId = post.Poster?.ProfileId ?? 0 });
    });
}
