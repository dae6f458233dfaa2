// Stands in for the backend's database: the in-memory store of the server stand-in, loaded from a
// seed JSON file (seed.json beside the project by default). Writes change it, so later reads show
// them; nothing is written back to the file.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.Messages;
using StudentEngage.Models.Property_Classes;

namespace CaldaTia.Server;

/// <summary>An institution (premises) with what the server knows beyond the InstitutionDTO it serves.</summary>
public class Institution : InstitutionDTO
{
    /// <summary>The app the institution belongs to (GetPremises' appName); blank: every app.</summary>
    public string AppName { get; set; }
    public bool TaskBoardsEnabled { get; set; }
    public bool PagesEnabled { get; set; }
    public bool SupportHubEnabled { get; set; }
    /// <summary>The address Home's My college link opens (blank: no link).</summary>
    public string CollegeUrl { get; set; }

    public InstitutionDTO ToDto() => new() { Id = Id, Name = Name, AuthenticationProviderCode = AuthenticationProviderCode, Subdomain = Subdomain };
}

/// <summary>A user account at one institution.</summary>
public partial class User
{
    public int ProfileId { get; set; }
    public int InstitutionId { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string DisplayName { get; set; }
    public string ImageUrl { get; set; }
    public int UserRoleId { get; set; }
    /// <summary>Id of the terms and conditions the user last accepted (0: none).</summary>
    public int AcceptedTsandcsId { get; set; }
    public DateTime? TsandcsAcceptedDate { get; set; }
    public bool Blocked { get; set; }
    /// <summary>The user must set a new password before a session is opened.</summary>
    public bool MustSetPassword { get; set; }
    public string LanguageCode { get; set; } = "en-GB";
    public string UserType { get; set; }
    /// <summary>Edge role info (the app's UserEdgeRoleDto shape: RoleNames, Permissions, Interactions).</summary>
    public JObject EdgeRoles { get; set; }
    public List<Notification> Notifications { get; set; } = new();
    public List<ApiMessageThreadDTO> MessageThreads { get; set; } = new();
}

public class Terms
{
    public int TsandcsId { get; set; }
    public string TermsText { get; set; }
}

/// <summary>The seed file's shape.</summary>
public partial class Seed
{
    public List<Institution> Institutions { get; set; } = new();
    public List<User> Users { get; set; } = new();
    public Terms Terms { get; set; }
    /// <summary>Home content every user sees; the profile, counts, My college link and suggested groups are filled per user.</summary>
    public HomeDTO Home { get; set; }
    public List<FeedPostDTO> Feed { get; set; } = new();
}

/// <summary>A registered push device.</summary>
public record Device(string DeviceId, string DeviceType, string DeviceInfo, int ProfileId);

public partial class Store
{
    public Seed Data { get; }
    /// <summary>Mobile session tokens issued at sign-in, each to a user's profile id.</summary>
    public Dictionary<Guid, int> Sessions { get; } = new();
    public Dictionary<string, Device> Devices { get; } = new();
    public object Lock { get; } = new();

    private Store(Seed data) => Data = data;

    /// <summary>Reads the seed; an unknown member in the seed is an error, so a seed that does not fit the DTOs fails at start.</summary>
    public static Store Load(string path)
    {
        var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error };
        var seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(path), settings) ?? new Seed();
        seed.Terms ??= new Terms { TsandcsId = 1, TermsText = "" };
        return new Store(seed);
    }

    public Institution Institution(int id) => Data.Institutions.FirstOrDefault(i => i.Id == id);

    public User UserById(int profileId) => Data.Users.FirstOrDefault(u => u.ProfileId == profileId);

    /// <summary>The user with this name at this institution (names compared without case).</summary>
    public User UserByName(int institutionId, string username) =>
        Data.Users.FirstOrDefault(u => u.InstitutionId == institutionId && string.Equals(u.Username, username?.Trim(), StringComparison.OrdinalIgnoreCase));

    public Guid OpenSession(User user)
    {
        var token = Guid.NewGuid();
        Sessions[token] = user.ProfileId;
        return token;
    }

    public User SessionUser(Guid token) => Sessions.TryGetValue(token, out var id) ? UserById(id) : null;
}
