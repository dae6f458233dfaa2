// Stands in for the backend's groups table: each group with its members, admins, invitations,
// password, files and images (its posts are those of Seed.Feed on its timeline); a user's status
// in a group follows from those lists.
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Posts;

namespace CaldaTia.Server;

/// <summary>A group with what the server knows beyond the ApiGroupDTO it serves.</summary>
public class Group : ApiGroupDTO
{
    public int InstitutionId { get; set; }
    /// <summary>Everyone in the group, admins included.</summary>
    public List<int> MemberIds { get; set; } = new();
    public List<int> AdminIds { get; set; } = new();
    public List<int> InvitedIds { get; set; } = new();
    public List<PostedFileDTO> Files { get; set; } = new();
    public List<PostedFileDTO> Images { get; set; } = new();

    public GroupMembershipStatus StatusOf(int profileId) =>
        AdminIds.Contains(profileId) ? GroupMembershipStatus.Admin | GroupMembershipStatus.Member
        : MemberIds.Contains(profileId) ? GroupMembershipStatus.Member
        : InvitedIds.Contains(profileId) ? GroupMembershipStatus.Invited
        : GroupMembershipStatus.Suggested;

    /// <summary>The group as this user sees it: their status, and the password only for an admin.</summary>
    public ApiGroupDTO ToDto(int profileId, List<FeedPostDTO> feed = null)
    {
        var admin = AdminIds.Contains(profileId);
        return new ApiGroupDTO
        {
            ID = ID, GroupName = GroupName, GroupImageURL = GroupImageURL, Description = Description,
            Status = StatusOf(profileId), Admin = admin, Members = MemberIds.Count, Private = Private,
            Password = admin ? Password : null, GroupIsReadOnly = GroupIsReadOnly,
            WebsiteName = WebsiteName, Website = Website, Feed = feed,
        };
    }
}

public partial class Seed
{
    public List<Group> Groups { get; set; } = new();
}

public partial class Store
{
    /// <summary>The group with this id at the user's institution, or null.</summary>
    public Group Group(int id, User user) => Data.Groups.FirstOrDefault(g => g.ID == id && g.InstitutionId == user.InstitutionId);

    /// <summary>Uploaded group photos, by group id.</summary>
    public Dictionary<int, byte[]> GroupPhotos { get; } = new();
}
