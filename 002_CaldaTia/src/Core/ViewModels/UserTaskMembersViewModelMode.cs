/*
 * Task member screen modes; AddMembers is first and so the default value.
 */
namespace CaldaTia.Core.ViewModels;

public enum UserTaskMembersViewModelMode
{
    AddMembers,
    RemoveMembers,
    ViewMembers
}
