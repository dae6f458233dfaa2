// Stands in for the backend's single sign-on and Edge records: the OpenID authority's issued codes,
// refresh tokens and ended sessions, and the Edge data (StudentView objects, feature set, quick links, timetable)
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
    /// <summary>What a user without StudentView records gets, by info type; the others answer them 404.</summary>
    public Dictionary<string, JToken> EmptyStudentView { get; set; } = new();
    /// <summary>Engage quick links; the first is the user's institution (My college).</summary>
    public List<ExternalLinkDTO> QuickLinks { get; set; } = new();
    /// <summary>Weekly classes: each on its DayOfWeek every week, at the times of day of its seeded start and end.</summary>
    public List<TimetableDTO> Timetable { get; set; } = new();
}

/// <summary>An authorization code of connect/authorize, for its user, redirect and PKCE challenge, in the browser's authority session.</summary>
public record AuthorizationCode(int ProfileId, string RedirectUri, string CodeChallenge, string Session);

public partial class Store
{
    public Dictionary<string, AuthorizationCode> AuthorizationCodes { get; } = new();
    /// <summary>Refresh tokens the authority issued, each to a user's profile id and authority session; each is used once.</summary>
    public Dictionary<string, (int ProfileId, string Session)> RefreshTokens { get; } = new();
    /// <summary>Authority sessions ended at connect/endsession: their access tokens no longer work.</summary>
    public HashSet<string> EndedSessions { get; } = new();
}
