/*
 * Each constant's value is its own name through nameof, so renaming a constant also changes the
 * resource name Lang.Get asks for, and a name with no resource shows as that text.
 */
namespace CaldaTia.Core.Localisation;

/// <summary>
/// Names of app strings in CaldaTia.Localization's AppResources, for Lang.Get.
/// </summary>
public static class Strings
{
    public const string FindUsers = nameof(FindUsers);
    public const string GroupAdmins = nameof(GroupAdmins);
    public const string GroupsTitle = nameof(GroupsTitle);
    public const string ImagesDirectory = nameof(ImagesDirectory);
    public const string MutualConnectionString = nameof(MutualConnectionString);
    public const string MutualConnectionWithSpace = nameof(MutualConnectionWithSpace);
    public const string NoGroupMembersFound = nameof(NoGroupMembersFound);
    public const string PhotoPrefix = nameof(PhotoPrefix);
    /// <summary>
    /// nameof keeps this lower-case spelling exactly.
    /// </summary>
    public const string blocked_title = nameof(blocked_title);
    public const string group_members = nameof(group_members);
}
