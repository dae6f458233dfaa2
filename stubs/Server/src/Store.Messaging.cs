// Stands in for the backend's instant-messaging tables: threads with their participants and
// messages (who sent each, who read it and when), and who is online. Each participant's inbox entry
// (User.MessageThreads, what /api/GetMessageThreads lists) is rebuilt from a thread whenever it changes.
using System.Web;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Messages;
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Server;

public class MessageThread
{
    public int Id { get; set; }
    /// <summary>Set by renaming; without one a thread is titled by its other participants' names.</summary>
    public string Title { get; set; }
    public List<int> ParticipantIds { get; set; } = new();
    /// <summary>Participants who deleted the thread: it leaves their inbox.</summary>
    public List<int> DeletedBy { get; set; } = new();
    public List<ThreadMessage> Messages { get; set; } = new();
}

public class ThreadMessage
{
    public int Id { get; set; }
    public int SenderId { get; set; }
    public string Body { get; set; }
    public DateTime SentOn { get; set; }
    public InstantMessageAttachmentDTO Attachment { get; set; }
    /// <summary>Participant profile id to the time they read the message.</summary>
    public Dictionary<int, DateTime> ReadBy { get; set; } = new();
}

public partial class Seed
{
    public List<MessageThread> MessageThreads { get; set; } = new();
}

public partial class Store
{
    /// <summary>The users the online-indicator hub has joined (their SignalR user strings); locked on itself, not Lock.</summary>
    public HashSet<string> OnlineUsers { get; } = new();

    public MessageThread Thread(int id) => Data.MessageThreads.FirstOrDefault(t => t.Id == id);

    public UserProfileSummaryDTO Summary(int profileId)
    {
        var user = UserById(profileId);
        return new UserProfileSummaryDTO { Id = profileId, DisplayName = user?.DisplayName, ImageUrl = user?.ImageUrl };
    }

    /// <summary>The other people at the user's institution whose names hold the text, by name.</summary>
    public IEnumerable<User> Colleagues(User user, string nameHolds) =>
        Data.Users.Where(u => u.InstitutionId == user.InstitutionId && u.ProfileId != user.ProfileId
                              && (u.DisplayName ?? "").Contains(nameHolds ?? "", StringComparison.OrdinalIgnoreCase))
            .OrderBy(u => u.DisplayName);

    /// <summary>Whether the user may write in the thread: not where they and another participant are blocked, either way.</summary>
    public bool CanMessage(MessageThread thread, int profileId) => !thread.ParticipantIds.Any(p => p != profileId && BlockedEitherWay(profileId, p));

    public string ThreadTitle(MessageThread thread, int viewerId) => thread.Title ??
        string.Join(", ", thread.ParticipantIds.Where(id => id != viewerId).Select(id => UserById(id)?.DisplayName));

    /// <summary>A message as the viewer sees it: own messages say whether every other participant has read them.</summary>
    public InstantMessageDTO MessageDto(MessageThread thread, ThreadMessage message, int viewerId) => new()
    {
        Id = message.Id, MessageThreadId = thread.Id, Body = message.Body, Status = MessageStatus.Sent, SentOn = message.SentOn,
        SentBy = Summary(message.SenderId), Attachment = message.Attachment,
        HasBeenRead = message.SenderId == viewerId ? thread.ParticipantIds.All(id => id == viewerId || message.ReadBy.ContainsKey(id)) : null,
    };

    public ThreadMessage AddMessage(MessageThread thread, int senderId, string body, InstantMessageAttachmentDTO attachment = null)
    {
        var message = new ThreadMessage
        {
            Id = Data.MessageThreads.SelectMany(t => t.Messages).Select(m => m.Id).DefaultIfEmpty(0).Max() + 1,
            SenderId = senderId, Body = body, Attachment = attachment, SentOn = DateTime.UtcNow,
        };
        thread.Messages.Add(message);
        thread.DeletedBy.Clear();
        SyncInbox(thread);
        return message;
    }

    /// <summary>Rebuilds each participant's inbox entry for the thread (removed where deleted).</summary>
    public void SyncInbox(MessageThread thread)
    {
        foreach (var id in thread.ParticipantIds)
        {
            var user = UserById(id);
            if (user == null) continue;
            user.MessageThreads.RemoveAll(t => t.ID == thread.Id);
            var latest = thread.Messages.OrderBy(m => m.SentOn).LastOrDefault();
            if (thread.DeletedBy.Contains(id) || latest == null) continue;
            user.MessageThreads.Add(new ApiMessageThreadDTO
            {
                ID = thread.Id,
                Participants = ThreadTitle(thread, id),
                LatestMessageContent = HttpUtility.UrlEncode(latest.Body ?? latest.Attachment?.Name),
                LatestMessageSentUtc = latest.SentOn,
                UnreadMessagesCount = thread.Messages.Count(m => m.SenderId != id && !m.ReadBy.ContainsKey(id)),
                RecipientBlocked = thread.ParticipantIds.Any(p => p != id && UserById(p)?.Blocked == true),
            });
        }
    }
}
