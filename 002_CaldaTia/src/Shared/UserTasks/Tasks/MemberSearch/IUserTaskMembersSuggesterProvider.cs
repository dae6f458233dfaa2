/*
 * Returns the member suggester to use for a given task.
 */
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Tasks.MemberSearch;

public interface IUserTaskMembersSuggesterProvider
{
    IUserTaskMembersSuggester Provide(UserTaskDTO userTask);
}
