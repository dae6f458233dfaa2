// Stands in for the backend's profile and connection tables: each user's bio, hobbies and privacy,
// the hobby catalogue, connections (requests and their answers) and blocks.
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Server;

public partial class User
{
    public string Bio { get; set; }
    public bool Private { get; set; }
    /// <summary>The backend's display-name rule: only some users may change theirs.</summary>
    public bool CanChangeDisplayName { get; set; }
    public List<int> HobbyIds { get; set; } = new();
    /// <summary>The uploaded profile image (base64), served at /profile-images/{ProfileId}.</summary>
    public string ImageData { get; set; }
}

/// <summary>A connection or request from one profile to another: Requested (waiting for To), Approved or Rejected.</summary>
public class Connection
{
    public int Id { get; set; }
    public int From { get; set; }
    public int To { get; set; }
    public ConnectionStatus Status { get; set; }

    public int Other(int profileId) => From == profileId ? To : From;
}

/// <summary>A block: Blocker no longer sees Blocked, nor Blocked the blocker.</summary>
public record Block(int Blocker, int Blocked);

public partial class Seed
{
    public List<HobbyDTO> Hobbies { get; set; } = new();
    public List<Connection> Connections { get; set; } = new();
    public List<Block> Blocks { get; set; } = new();
}

public partial class Store
{
    public Connection ConnectionBetween(int a, int b) =>
        Data.Connections.FirstOrDefault(c => (c.From == a && c.To == b) || (c.From == b && c.To == a));

    public bool IsBlocked(int blocker, int blocked) => Data.Blocks.Any(b => b.Blocker == blocker && b.Blocked == blocked);

    /// <summary>Whether either of the two has blocked the other.</summary>
    public bool BlockedEitherWay(int a, int b) => IsBlocked(a, b) || IsBlocked(b, a);

    /// <summary>
    /// The state of target as viewer's profile screen reads it: Connected, Blocked (viewer blocked
    /// target), PendingRequest (viewer asked), NotConnected (target asked: viewer may accept or
    /// decline), Rejected, or Disconnected (no connection: viewer may ask).
    /// </summary>
    public ConnectionStatus ProfileStatus(int viewer, int target)
    {
        if (IsBlocked(viewer, target)) return ConnectionStatus.Blocked;
        var c = ConnectionBetween(viewer, target);
        return c?.Status switch
        {
            ConnectionStatus.Approved => ConnectionStatus.Connected,
            ConnectionStatus.Rejected => ConnectionStatus.Rejected,
            ConnectionStatus.Requested => c.From == viewer ? ConnectionStatus.PendingRequest : ConnectionStatus.NotConnected,
            _ => ConnectionStatus.Disconnected
        };
    }

    /// <summary>The status a row of profileId's connection list shows: Requested (sent by profileId), Pending (waiting for profileId), Approved.</summary>
    public static ConnectionStatus ListStatus(Connection c, int profileId) =>
        c.Status == ConnectionStatus.Requested && c.To == profileId ? ConnectionStatus.Pending : c.Status;

    public int ConnectionCount(int profileId) =>
        Data.Connections.Count(c => c.Status == ConnectionStatus.Approved && (c.From == profileId || c.To == profileId));

    /// <summary>The people connected to both profiles (none for a profile and itself).</summary>
    public int MutualConnections(int a, int b) => a == b ? 0 :
        Data.Users.Count(u => ConnectionBetween(a, u.ProfileId)?.Status == ConnectionStatus.Approved && ConnectionBetween(b, u.ProfileId)?.Status == ConnectionStatus.Approved);

    /// <summary>The profile's connections, the groups that hold it and the live pages it owns or follows.</summary>
    public EngagementInfo Engagement(int profileId) => new()
    {
        TotalConnections = ConnectionCount(profileId),
        TotalGroups = Data.Groups.Count(g => g.MemberIds.Contains(profileId)),
        TotalPages = Data.Pages.Count(p => !p.Archived && (p.Admins.Contains(profileId) || p.Followers.Contains(profileId))),
    };
}
