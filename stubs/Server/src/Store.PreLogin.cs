// Stands in for the backend's content before sign-in: the seed's public news feed, the prospectus
// page's text and the privacy policy.
using StudentEngage.Models.Dtos.Feed;

namespace CaldaTia.Server;

public partial class Seed
{
    /// <summary>The posts anyone sees before signing in (the public feed).</summary>
    public List<FeedPostDTO> PublicFeed { get; set; } = new();
    /// <summary>The text of the prospectus page the server serves.</summary>
    public string Prospectus { get; set; }
    public string PrivacyPolicy { get; set; }
}
