/*
 * Group list tabs; MyGroups is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels.Home;

public enum GroupsTab
{
    MyGroups,
    Pending,
    Suggested
}
