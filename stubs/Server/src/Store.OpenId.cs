// Stands in for the backend's single sign-on and Edge records: the OpenID authority's issued codes
// and refresh tokens, and the Edge data (StudentView objects, feature set, quick links, timetable)
// that seed.json's "Edge" section holds for every Edge user.
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Timetable;

namespace CaldaTia.Server;

public partial class Seed
{
    public EdgeData Edge { get; set; } = new();
}

public class EdgeData
{
    /// <summary>The info types the feature set lists (APPLICATIONS, TIMETABLES, STUDYROUTES ...).</summary>
    public List<string> Features { get; set; } = new();
    /// <summary>StudentView objects by info type ("applications" ...), sent Base64-wrapped.</summary>
    public Dictionary<string, JToken> StudentView { get; set; } = new();
    /// <summary>Engage quick links; the first is the user's institution (My college).</summary>
    public List<ExternalLinkDTO> QuickLinks { get; set; } = new();
    /// <summary>Classes of a day; the server moves them to the day asked for.</summary>
    public List<TimetableDTO> Timetable { get; set; } = new();
}

/// <summary>An authorization code of connect/authorize, for its user, redirect and PKCE challenge.</summary>
public record AuthorizationCode(int ProfileId, string RedirectUri, string CodeChallenge);

public partial class Store
{
    public Dictionary<string, AuthorizationCode> AuthorizationCodes { get; } = new();
    /// <summary>Refresh tokens the authority issued, each to a user's profile id; each is used once.</summary>
    public Dictionary<string, int> RefreshTokens { get; } = new();
}
