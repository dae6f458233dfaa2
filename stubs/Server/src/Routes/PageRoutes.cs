// Stands in for the backend's organisation pages: ITorrarelApi's /api/pages (create, edit, archive,
// owned, liked, suggested, search, admins, the admins' thread, like, unlike, followers, posts),
// /api/profiles/suggestions, and ITorrarelApiV2's /MobileApiV2/PageInfo and
// /MobileAPI/Action/Pages/PageSettings. Every call here needs a signed-in user. The pictures sent
// (a page's photo, its posts' and comments' pictures) are kept and served as uploads are.
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.UserSelection;
using StudentEngage.Models.Property_Classes;
using static CaldaTia.Server.Routes.HomeRoutes;

namespace CaldaTia.Server.Routes;

public static class PageRoutes
{
    public static void Map(WebApplication app, Store store, Auth auth)
    {

        // The live pages, of the category the app asks for where it names one.
        IEnumerable<Page> Live(PageCategory? category = null) => store.Data.Pages.Where(p => !p.Archived && (category == null || p.Category == category));

        IResult Collection(IEnumerable<Page> pages, int? skip, int? take)
        {
            var all = pages.OrderBy(p => p.PageName).ToList();
            var page = all.Skip(skip ?? 0).Take(take is > 0 ? take.Value : int.MaxValue).ToList();
            return Json.Ok(new PageSummaryCollectionDTO { UserPages = page.Select(p => p.ToSummary()).ToList(), HasMoreResults = (skip ?? 0) + page.Count < all.Count });
        }

        // A post's likes as the page post routes keep them (the seed's count where none were kept), on the page's timeline.
        FeedPostDTO WithLikes(Page page, FeedPostDTO post, User user)
        {
            post.TimelineOwnerText = page.PageName;
            if (page.PostLikes.TryGetValue(post.FeedPostId, out var likes))
            {
                post.Likes = likes.Count;
                post.LikedByUser = likes.Contains(user.ProfileId);
            }
            return post;
        }

        app.MapGet("/api/pages/owned", (HttpContext context, int? skip, int? take, PageCategory? category) => WithUser(context, store, auth, user =>
            Collection(Live(category).Where(p => p.Admins.Contains(user.ProfileId)), skip, take)));

        app.MapGet("/api/pages/liked", (HttpContext context, int? skip, int? take, PageCategory? category) => WithUser(context, store, auth, user =>
            Collection(Live(category).Where(p => p.Followers.Contains(user.ProfileId)), skip, take)));

        app.MapGet("/api/pages/suggested", (HttpContext context, int? skip, int? take, PageCategory? category) => WithUser(context, store, auth, user =>
            Collection(Live(category).Where(p => !p.Admins.Contains(user.ProfileId) && !p.Followers.Contains(user.ProfileId)), skip, take)));

        // The pages whose names hold the term, split as the lists are.
        app.MapGet("/api/pages/search", (HttpContext context, string searchTerm, PageCategory? category) => WithUser(context, store, auth, user =>
        {
            var found = Live(category).Where(p => p.PageName.Contains(searchTerm ?? "", StringComparison.OrdinalIgnoreCase)).OrderBy(p => p.PageName).ToList();
            return Json.Ok(new PageSearchResultDTO
            {
                OwnedPages = found.Where(p => p.Admins.Contains(user.ProfileId)).Select(p => p.ToSummary()).ToList(),
                LikedPages = found.Where(p => p.Followers.Contains(user.ProfileId)).Select(p => p.ToSummary()).ToList(),
                SuggestedPages = found.Where(p => !p.Admins.Contains(user.ProfileId) && !p.Followers.Contains(user.ProfileId)).Select(p => p.ToSummary()).ToList(),
            });
        }));

        // The page and a page of its posts (pages count from 0).
        app.MapGet("/MobileApiV2/PageInfo", (HttpContext context, int pageId, int? pageNumber, int? numberOfRows) => WithUser(context, store, auth, user =>
        {
            if (store.Page(pageId) is not { } p) return Json.Error(404, "No such page.");
            var rows = numberOfRows is > 0 ? numberOfRows.Value : 20;
            return Json.Ok(new PageInfoDTO
            {
                PageId = p.PageId, PageName = p.PageName, ImageUrl = p.ImageUrl, Information = p.Information, OpeningHours = p.OpeningHours,
                Website = p.Website, WebsiteName = p.WebsiteName, Location = p.Location, Address = p.Address, ReadOnly = p.ReadOnly,
                NumLikes = p.Followers.Count, IsMyPage = p.Admins.Contains(user.ProfileId), IsLiked = p.Followers.Contains(user.ProfileId),
                Feed = p.Posts.Where(x => !x.Removed).Skip((pageNumber ?? 0) * rows).Take(rows).Select(x => WithLikes(p, x, user)).ToList(),
            });
        }));

        app.MapPost("/api/pages/{id:int}/like", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.Page(id) is not { } p) return Json.Error(404, "No such page.");
            if (!p.Followers.Contains(user.ProfileId)) p.Followers.Add(user.ProfileId);
            return Results.Text("OK");
        }));

        app.MapPost("/api/pages/{id:int}/unlike", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.Page(id) is not { } p) return Json.Error(404, "No such page.");
            p.Followers.Remove(user.ProfileId);
            return Results.Text("OK");
        }));

        app.MapGet("/api/pages/{pageId:int}/likes", (HttpContext context, int pageId, int? skip, int? take) => WithUser(context, store, auth, user =>
        {
            if (store.Page(pageId) is not { } p) return Json.Error(404, "No such page.");
            var all = p.Followers.Select(store.Summary).OrderBy(s => s.DisplayName).ToList();
            var items = all.Skip(skip ?? 0).Take(take is > 0 ? take.Value : int.MaxValue).ToList();
            return Json.Ok(new { Items = items, CanFetchMore = (skip ?? 0) + items.Count < all.Count });
        }));

        app.MapPost("/api/pages", async (HttpContext context) =>
        {
            var dto = await Json.ReadBody<CreatePageDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (string.IsNullOrWhiteSpace(dto?.PageName)) return Json.Error(400, "A page needs a name.");
                var page = new Page
                {
                    PageId = store.Data.Pages.Select(p => p.PageId).DefaultIfEmpty(20).Max() + 1,
                    PageName = dto.PageName.Trim(), ReadOnly = dto.PageIsReadOnly,
                    ImageUrl = string.IsNullOrEmpty(dto.ImageFile) ? null : KeepImage(store, context, dto.ImageFile, "page.jpg"),
                    Admins = (dto.AdminUserIds ?? Enumerable.Empty<int>()).Append(user.ProfileId).Distinct().ToList(),
                };
                store.Data.Pages.Add(page);
                return Json.Ok(new PageTimelineSummaryDTO { PageId = page.PageId, PageName = page.PageName, ImageUrl = page.ImageUrl });
            });
        });

        app.MapPost("/api/pages/edit", async (HttpContext context) =>
        {
            var dto = await Json.ReadBody<EditPageDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (dto == null || store.Page(dto.PageId) is not { } p) return Json.Error(404, "No such page.");
                if (!p.Admins.Contains(user.ProfileId)) return Json.Error(403, "Only the page's admins can change it.");
                if (string.IsNullOrWhiteSpace(dto.PageName)) return Json.Error(400, "A page needs a name.");
                p.PageName = dto.PageName.Trim();
                p.ReadOnly = dto.PageIsReadOnly;
                if (dto.ImageHasChanged) p.ImageUrl = KeepImage(store, context, dto.ImageFile, "page.jpg");
                if (dto.AdminUserIds?.Any() == true) p.Admins = dto.AdminUserIds.Distinct().ToList();
                return Results.Text("OK");
            });
        });

        app.MapPost("/api/pages/{id:int}/archive", (HttpContext context, int id) => WithUser(context, store, auth, user =>
        {
            if (store.Page(id) is not { } p) return Json.Error(404, "No such page.");
            if (!p.Admins.Contains(user.ProfileId)) return Json.Error(403, "Only the page's admins can delete it.");
            p.Archived = true;
            return Results.Text("OK");
        }));

        app.MapGet("/MobileAPI/Action/Pages/PageSettings/", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.Page(id) is { } p
                ? Json.Ok(new PageSettingsDTO { PageId = p.PageId, PageName = p.PageName, ImageUrl = p.ImageUrl, PageIsReadOnly = p.ReadOnly })
                : Json.Error(404, "No such page.")));

        app.MapGet("/api/pages/{id:int}/admins", (HttpContext context, int id) => WithUser(context, store, auth, user =>
            store.Page(id) is { } p ? Json.Ok(p.Admins.Select(store.Summary).ToList()) : Json.Error(404, "No such page.")));

        // A conversation between the user and the page's admins, titled by the page: the one they have, or a new one.
        app.MapGet("/api/pages/{pageId:int}/admins-thread", (HttpContext context, int pageId) => WithUser(context, store, auth, user =>
        {
            if (store.Page(pageId) is not { } p) return Json.Error(404, "No such page.");
            var thread = store.Data.MessageThreads.FirstOrDefault(t => t.Title == p.PageName && t.ParticipantIds.Contains(user.ProfileId) && !t.DeletedBy.Contains(user.ProfileId));
            if (thread == null)
            {
                thread = new MessageThread
                {
                    Id = store.Data.MessageThreads.Select(t => t.Id).DefaultIfEmpty(800).Max() + 1,
                    Title = p.PageName,
                    ParticipantIds = p.Admins.Prepend(user.ProfileId).Distinct().ToList(),
                };
                store.Data.MessageThreads.Add(thread);
            }
            return Json.Ok(new NewThreadCreationDTO { ThreadId = thread.Id });
        }));

        app.MapPost("/api/pages/{id:int}/posts", async (HttpContext context, int id) =>
        {
            var dto = await Json.ReadBody<NewUserPagePostDTO>(context.Request);
            return WithUser(context, store, auth, user =>
            {
                if (store.Page(id) is not { } p) return Json.Error(404, "No such page.");
                if (!p.Admins.Contains(user.ProfileId)) return Json.Error(403, "Only the page's admins can publish on it.");
                if (string.IsNullOrWhiteSpace(dto?.Body) && dto?.Images?.Any() != true) return Json.Error(400, "A post needs text or an image.");
                var postId = store.Data.Pages.SelectMany(x => x.Posts).Select(x => x.FeedPostId).DefaultIfEmpty(700).Max() + 1;
                p.Posts.Insert(0, new FeedPostDTO
                {
                    FeedPostId = postId, PostType = PostType.Page, Timestamp = DateTime.UtcNow,
                    Poster = new BasicProfile { ProfileId = user.ProfileId, DisplayName = user.DisplayName, ImageURL = user.ImageUrl },
                    DisplayPoster = new DisplayPosterDTO { Id = p.PageId, Type = PosterType.Page, DisplayName = p.PageName, ImageUrl = p.ImageUrl },
                    Content = new PostContentDTO { Body = System.Net.WebUtility.UrlDecode(dto.Body), AttachedImages = dto.Images.Select(i => new AttachedImage { Filename = i.FileName, Image = KeepImage(store, context, i.ImageFile, i.FileName) }).ToList() },
                });
                return Results.Text("OK");
            });
        });

        // Everyone at the user's institution but the user, by name.
        app.MapGet("/api/profiles/suggestions", (HttpContext context, string searchTerm, int? skip, int? take) => WithUser(context, store, auth, user =>
        {
            var all = store.Colleagues(user, searchTerm).ToList();
            var users = all.Skip(skip ?? 0).Take(take is > 0 ? take.Value : int.MaxValue).ToList();
            return Json.Ok(new UserSuggestionDTO
            {
                Users = users.Select(u => store.Summary(u.ProfileId)).ToList(),
                CanSuggestMore = (skip ?? 0) + users.Count < all.Count,
            });
        }));
    }

    /// <summary>Keeps a picked image or file (base64) where /uploads/{key}/{name} serves it; its address.</summary>
    public static string KeepImage(Store store, HttpContext context, string base64, string name)
    {
        var key = Guid.NewGuid().ToString("N");
        name = Path.GetFileName(name ?? "");
        store.Uploads[$"temp/{key}/{name}"] = Convert.FromBase64String(base64 ?? "");
        return $"{context.Request.Scheme}://{context.Request.Host}/uploads/{key}/{Uri.EscapeDataString(name)}";
    }
}
