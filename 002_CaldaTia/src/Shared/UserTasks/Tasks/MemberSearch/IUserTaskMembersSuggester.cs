/*
 * Suggests task members for a search term from a skip offset and returns a ProgressivelyLoaded
 * batch.
 */
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Common;

namespace CaldaTia.Shared.UserTasks.Tasks.MemberSearch;

public interface IUserTaskMembersSuggester
{
    Task<ProgressivelyLoaded<UserTaskMemberDTO>> Suggest(string term, int skip);
}
