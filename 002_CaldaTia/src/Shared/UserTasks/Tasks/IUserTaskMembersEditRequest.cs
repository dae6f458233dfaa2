/*
 * Supplies a task id and receives a members editor, plus a suggester for finding members to add.
 */
using CaldaTia.Shared.UserTasks.Tasks.Editing;
using CaldaTia.Shared.UserTasks.Tasks.MemberSearch;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskMembersEditRequest
{
    int UserTaskId { get; }
    void SetUpTaskMembersEditing(UserTaskMembersEditor userTaskMembersEditor, IUserTaskMembersSuggester userTaskMembersSuggester);
}
