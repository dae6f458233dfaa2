// Stands in for the backend's page posts: ITorrarelApi's /api/page-posts (a post with its first
// comments, more comments, commenting, likes on posts and comments, archiving posts and comments).
// The app sends text URL-encoded and reads the posts' and comments' bodies URL-decoded.
using System.Net;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Profile;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class PagePostRoutes
{
    /// <summary>How many of the newest comments come with a post.</summary>
    private const int FirstComments = 2;

    public static void Map(WebApplication app, Store store, Auth auth)
    {

        UserPagePostCommentDTO Comment(Page page, UserPagePostCommentDTO c, User user)
        {
            var likes = page.CommentLikes.GetValueOrDefault(c.CommentId) ?? new List<int>();
            return new UserPagePostCommentDTO
            {
                CommentId = c.CommentId, PostId = c.PostId, Body = WebUtility.UrlEncode(c.Body), Created = c.Created, Profile = c.Profile, Attachments = c.Attachments,
                IsMyComment = c.Profile?.Id == user.ProfileId, LikeCount = likes.Count, IsLikedByViewer = likes.Contains(user.ProfileId),
            };
        }

        // The post's comments older than the one given (all when none is), newest first.
        UserPagePostCommentCollectionDTO Comments(Page page, int postId, int? startFromCommentId, int take, User user)
        {
            var all = page.Comments.Where(c => c.PostId == postId).ToList();
            var from = startFromCommentId == null ? 0 : all.FindIndex(c => c.CommentId == startFromCommentId) + 1;
            var items = all.Skip(from).Take(take).ToList();
            return new UserPagePostCommentCollectionDTO
            {
                Take = take, HasMoreResults = from + items.Count < all.Count,
                UserPagePostCommentDtos = items.Select(c => Comment(page, c, user)).ToList(),
            };
        }

        app.MapGet("/api/page-posts/{id:int}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.PagePost(id) is not ({ } page, { } post)) return Json.Error(404, "No such post.");
            var likes = page.PostLikes.GetValueOrDefault(id) ?? new List<int>();
            return Json.Ok(new UserPagePostDetailsDTO
            {
                UserPagePostDto = new UserPagePostDTO
                {
                    PostId = id, PageId = page.PageId, Body = WebUtility.UrlEncode(post.Content?.Body), Created = post.Timestamp,
                    LikeCount = likes.Count, IsLikedByViewer = likes.Contains(user.ProfileId), IsAuthor = post.Poster?.ProfileId == user.ProfileId,
                    CommentCount = page.Comments.Count(c => c.PostId == id),
                    Attachments = (post.Content?.AttachedImages ?? new()).Select(i => new PagePostAttachmentDTO { Name = i.Filename, Url = i.Image }).ToList(),
                },
                PageSummaryDto = page.ToSummary(),
                UserPagePostCommentCollectionDto = Comments(page, id, null, FirstComments, user),
                IsMyPage = page.Admins.Contains(user.ProfileId),
            });
        }));

        app.MapGet("/api/page-posts/{id:int}/comments", (HttpContext context, int id, int? startFromCommentId, int numberOfCommentsToFetch) => WithUser(context, store, auth, user =>
            store.PagePost(id) is ({ } page, not null)
                ? Json.Ok(Comments(page, id, startFromCommentId, numberOfCommentsToFetch > 0 ? numberOfCommentsToFetch : 10, user))
                : Json.Error(404, "No such post.")));

        app.MapPost("/api/page-posts/{id:int}/comments", async (HttpContext context, int id) =>
        {
            var dto = await Json.ReadBody<NewUserPagePostCommentDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.PagePost(id) is not ({ } page, { } post)) return Json.Error(404, "No such post.");
                if (string.IsNullOrWhiteSpace(dto?.BodyText) && dto?.Images?.Any() != true) return Json.Error(400, "A comment needs text or an image.");
                var commentId = store.Data.Pages.SelectMany(p => p.Comments).Select(c => c.CommentId).DefaultIfEmpty(900).Max() + 1;
                var comment = new UserPagePostCommentDTO
                {
                    CommentId = commentId, PostId = id, Body = WebUtility.UrlDecode(dto.BodyText), Created = DateTime.UtcNow,
                    Profile = new UserProfileSummaryDTO { Id = user.ProfileId, DisplayName = user.DisplayName, ImageUrl = user.ImageUrl },
                    Attachments = dto.Images.Concat(dto.Files ?? new()).Select(i => new PagePostCommentAttachmentDTO { Name = i.FileName, Url = PageRoutes.KeepImage(store, context, i.ImageFile, i.FileName) }).ToList(),
                };
                page.Comments.Insert(0, comment);
                post.Comments++;
                return Json.Ok(Comment(page, comment, user));
            });
        });

        // Liking twice or unliking what is not liked changes nothing.
        IResult SetLike(Dictionary<int, List<int>> likes, int id, User user, bool like)
        {
            var who = likes.TryGetValue(id, out var l) ? l : likes[id] = new List<int>();
            if (like && !who.Contains(user.ProfileId)) who.Add(user.ProfileId);
            if (!like) who.Remove(user.ProfileId);
            return Results.Text("OK");
        }

        foreach (var like in new[] { true, false })
        {
            app.MapPost($"/api/page-posts/{{id:int}}/{(like ? "like" : "unlike")}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
                store.PagePost(id) is ({ } page, { } post)
                    ? SetLike(page.PostLikes, id, user, like)
                    : Json.Error(404, "No such post.")));
            app.MapPost($"/api/page-posts/comments/{{id:int}}/{(like ? "like" : "unlike")}", (HttpContext context, int id) => WithUser(context, store, auth, user =>
                store.PageComment(id) is ({ } page, not null)
                    ? SetLike(page.CommentLikes, id, user, like)
                    : Json.Error(404, "No such comment.")));
        }

        app.MapPost("/api/page-posts/{id:int}/archive", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.PagePost(id) is not ({ } page, { } post)) return Json.Error(404, "No such post.");
            if (!page.Admins.Contains(user.ProfileId)) return Json.Error(403, "Only the page's admins can remove its posts.");
            post.Removed = true;
            return Results.Text("OK");
        }));

        // The page's admins remove any comment; others only their own.
        app.MapPost("/api/page-posts/comments/{id:int}/archive", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.PageComment(id) is not ({ } page, { } comment)) return Json.Error(404, "No such comment.");
            if (!page.Admins.Contains(user.ProfileId) && comment.Profile?.Id != user.ProfileId) return Json.Error(403, "Only the page's admins or its writer can remove a comment.");
            page.Comments.Remove(comment);
            store.PagePost(comment.PostId).Post.Comments--;
            return Results.Text("OK");
        }));
    }
}
