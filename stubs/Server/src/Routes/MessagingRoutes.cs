// Stands in for the backend's instant messaging: ITorrarelApi's /api/GetInstantMessages and
// /api/instant-message-threads routes (send text and images, read marks, participants, title,
// message details, recipient suggestions, create and delete), and the SignalR hubs
// InstantMessageThreadHub (newMessage, messageInboxHasChanged, messagesRead, sent as the store
// changes) and OnlineIndicatorHub (join and leave). Every route needs a signed-in participant; one
// blocked with another participant (either way) cannot send.
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.InstantMessageRecipients;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Server.Routes;

public static class MessagingRoutes
{
    private const string Hub = "InstantMessageThreadHub";

    public static void Map(WebApplication app, Store store, Auth auth, Hubs hubs)
    {
        lock (store.Lock) store.Data.MessageThreads.ForEach(store.SyncInbox);

        hubs.On(Hub, "JoinNewMessageNotificationsId", (c, a) => c.Groups.Add("user:" + a[0]));
        hubs.On(Hub, "LeaveNewMessageNotificationsId", (c, a) => c.Groups.Remove("user:" + a[0]));
        hubs.On(Hub, "JoinMessageReadNotifications", (c, a) => c.Groups.Add("thread:" + a[0]));
        hubs.On(Hub, "LeaveMessageReadNotifications", (c, a) => c.Groups.Remove("thread:" + a[0]));
        hubs.On("OnlineIndicatorHub", "JoinOnlineStatus", (c, a) =>
        {
            lock (store.OnlineUsers) store.OnlineUsers.Add((string)a[0]);
            return c.Groups.Add("online:" + a[0]);
        });
        hubs.On("OnlineIndicatorHub", "LeaveIndicatorToken", (c, a) =>
        {
            var joined = c.Groups.Where(g => g.StartsWith("online:")).ToList();
            lock (store.OnlineUsers) joined.ForEach(g => store.OnlineUsers.Remove(g["online:".Length..]));
            return c.Groups.RemoveWhere(joined.Contains);
        });

        // The newest numberOfMessages first, or those older than oldestMessageId.
        app.MapGet("/api/GetInstantMessages", (HttpContext context, int messageThreadId, int numberOfMessages, int? oldestMessageId) =>
            WithThread(context, store, auth, messageThreadId, (user, thread) =>
            {
                var older = thread.Messages.Where(m => oldestMessageId == null || m.Id < oldestMessageId).OrderByDescending(m => m.SentOn).ToList();
                return Json.Ok(new InstantMessageThreadSummaryDTO
                {
                    Id = thread.Id, Title = store.ThreadTitle(thread, user.ProfileId), IsGroupThread = thread.ParticipantIds.Count > 2,
                    IsBlocked = thread.ParticipantIds.Any(id => id != user.ProfileId && store.UserById(id)?.Blocked == true),
                    CanMessage = store.CanMessage(thread, user.ProfileId), RequestedBy = user.ProfileId, ThreadHasEvenOlderMessages = older.Count > numberOfMessages,
                    Messages = older.Take(numberOfMessages).Select(m => store.MessageDto(thread, m, user.ProfileId)).ToList(),
                });
            }));

        // A text message; its body comes URL-encoded.
        app.MapPut("/api/instant-message-threads/{id:int}", async (HttpContext context, int id) =>
        {
            var sent = await Json.ReadBody<InstantMessageDTO>(context.Request);
            return WithThread(context, store, auth, id, (user, thread) => !store.CanMessage(thread, user.ProfileId) ? NotAllowed() :
                Sent(store, hubs, thread, user, store.AddMessage(thread, user.ProfileId, HttpUtility.UrlDecode(sent?.Body ?? ""))));
        });

        // An image or file: a Base64ImageFromFile as JSON (itself sent as a JSON string or as the raw body).
        app.MapPost("/api/instant-message-threads/{id:int}/image", async (HttpContext context, int id) =>
        {
            var text = await new StreamReader(context.Request.Body).ReadToEndAsync();
            if (text.TrimStart().StartsWith('"')) text = JsonConvert.DeserializeObject<string>(text);
            var image = JsonConvert.DeserializeObject<Base64ImageFromFile>(text);
            if (string.IsNullOrEmpty(image?.ImageFile)) return Json.Error(400, "No file.");
            return WithThread(context, store, auth, id, (user, thread) => !store.CanMessage(thread, user.ProfileId) ? NotAllowed() : Sent(store, hubs, thread, user, store.AddMessage(thread, user.ProfileId, null,
                new InstantMessageAttachmentDTO { Id = Guid.NewGuid().ToString(), Type = image.InstantMessageAttachmentType, Name = image.FileName, Base64Content = image.ImageFile })));
        });

        app.MapPost("/api/instant-message-threads/{id:int}/read", (HttpContext context, int id) => WithThread(context, store, auth, id, (user, thread) =>
        {
            var read = thread.Messages.Where(m => m.SenderId != user.ProfileId && m.ReadBy.TryAdd(user.ProfileId, DateTime.UtcNow)).Select(m => m.Id).ToList();
            store.SyncInbox(thread);
            if (read.Count > 0)
            {
                hubs.Send("thread:" + thread.Id, Hub, "messagesRead", JsonConvert.SerializeObject(new ReadMessagesDTO { MessageThreadId = thread.Id, ReadMessageIds = read }));
                hubs.Send("user:" + user.ProfileId, Hub, "messageInboxHasChanged", thread.Id.ToString());
            }
            return Results.Text("OK");
        }));

        app.MapPost("/api/instant-message-threads/{id:int}/title", (HttpContext context, int id, string newTitle) => WithThread(context, store, auth, id, (user, thread) =>
        {
            if (string.IsNullOrWhiteSpace(newTitle)) return Json.Error(400, "A title is needed.");
            thread.Title = newTitle.Trim();
            store.SyncInbox(thread);
            InboxChanged(hubs, thread);
            return Results.Text("OK");
        }));

        // Who of the other participants has read the message (and when), and who has not yet.
        app.MapGet("/api/instant-message-threads/{id:int}/messages/{messageId:int}", (HttpContext context, int id, int messageId) => WithThread(context, store, auth, id, (user, thread) =>
        {
            var message = thread.Messages.FirstOrDefault(m => m.Id == messageId);
            if (message == null) return Json.Error(404, "No such message.");
            var others = thread.ParticipantIds.Where(p => p != message.SenderId).ToList();
            return Json.Ok(new InstantMessageDetailsDTO
            {
                UsersRead = others.Where(message.ReadBy.ContainsKey).Select(p =>
                {
                    var s = store.Summary(p);
                    return new UserReadProfileSummaryDTO { Id = p, DisplayName = s.DisplayName, ImageUrl = s.ImageUrl, ReadOn = message.ReadBy[p] };
                }).ToList(),
                UsersNotRead = others.Where(p => !message.ReadBy.ContainsKey(p)).Select(store.Summary).ToList(),
            });
        }));

        app.MapGet("/api/instant-message-threads/{id:int}/participants", (HttpContext context, int id, int? skip, int? take) => WithThread(context, store, auth, id, (user, thread) =>
            Json.Ok(thread.ParticipantIds.Select(store.Summary).OrderBy(p => p.DisplayName).Skip(skip ?? 0).Take(take ?? int.MaxValue).ToList())));

        // People at the user's institution whose name holds the term, but for those blocked either way.
        app.MapGet("/api/instant-message-threads/recipient-suggestions", (HttpContext context, string searchTerm, int? skip, int? take) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var found = store.Colleagues(user, searchTerm).Where(u => !store.BlockedEitherWay(user.ProfileId, u.ProfileId)).Skip(skip ?? 0).ToList();
            var page = found.Take(take ?? int.MaxValue).Select(u => store.Summary(u.ProfileId)).ToList();
            return Json.Ok(new RecipientSuggestionDTO { Users = page, CanSuggestMore = found.Count > page.Count });
        }));

        app.MapPost("/api/instant-message-threads", async (HttpContext context) =>
        {
            var request = await Json.ReadBody<NewThreadCreationRequestDTO>(context.Request);
            return HomeRoutes.WithUser(context, store, auth, user =>
            {
                var ids = (request?.UserIds ?? Enumerable.Empty<int>()).Where(i => store.UserById(i)?.InstitutionId == user.InstitutionId).ToList();
                if (ids.Count == 0) return Json.Error(400, "No recipients.");
                var thread = new MessageThread
                {
                    Id = store.Data.MessageThreads.Select(t => t.Id).DefaultIfEmpty(800).Max() + 1,
                    Title = string.IsNullOrWhiteSpace(request.Title) ? null : request.Title,
                    ParticipantIds = (request.ExcludeCreator ? ids : ids.Prepend(user.ProfileId)).Distinct().ToList(),
                };
                store.Data.MessageThreads.Add(thread);
                return Json.Ok(new NewThreadCreationDTO { ThreadId = thread.Id });
            });
        });

        app.MapDelete("/api/instant-message-threads/{id:int}", (HttpContext context, int id) => WithThread(context, store, auth, id, (user, thread) =>
        {
            thread.DeletedBy.Add(user.ProfileId);
            store.SyncInbox(thread);
            hubs.Send("user:" + user.ProfileId, Hub, "messageInboxHasChanged", thread.Id.ToString());
            return Results.Text("OK");
        }));

        app.MapGet("/api/instant-message-attachments/{id}", (HttpContext context, string id) => HomeRoutes.WithUser(context, store, auth, user =>
        {
            var attachment = store.Data.MessageThreads.Where(t => t.ParticipantIds.Contains(user.ProfileId)).SelectMany(t => t.Messages)
                .Select(m => m.Attachment).FirstOrDefault(a => a?.Id == id);
            return attachment == null ? Json.Error(404, "No such file.") : Results.Bytes(Convert.FromBase64String(attachment.Base64Content), "application/octet-stream", attachment.Name);
        }));
    }

    /// <summary>The new message to the sender; newMessage to the other participants, and every inbox changed.</summary>
    private static IResult Sent(Store store, Hubs hubs, MessageThread thread, User sender, ThreadMessage message)
    {
        foreach (var id in thread.ParticipantIds.Where(p => p != sender.ProfileId))
            hubs.Send("user:" + id, Hub, "newMessage", JsonConvert.SerializeObject(store.MessageDto(thread, message, id)));
        InboxChanged(hubs, thread);
        return Json.Ok(store.MessageDto(thread, message, sender.ProfileId));
    }

    private static IResult NotAllowed() => Json.Error(403, "You cannot message this person.");

    private static void InboxChanged(Hubs hubs, MessageThread thread)
    {
        foreach (var id in thread.ParticipantIds)
            hubs.Send("user:" + id, Hub, "messageInboxHasChanged", thread.Id.ToString());
    }

    /// <summary>Runs the handler for a signed-in participant of the thread under the store's lock.</summary>
    private static IResult WithThread(HttpContext context, Store store, Auth auth, int threadId, Func<User, MessageThread, IResult> handler) =>
        HomeRoutes.WithUser(context, store, auth, user =>
        {
            var thread = store.Thread(threadId);
            if (thread == null) return Json.Error(404, "No such message thread.");
            return thread.ParticipantIds.Contains(user.ProfileId) ? handler(user, thread) : Json.Error(403, "Not a participant of this thread.");
        });
}
