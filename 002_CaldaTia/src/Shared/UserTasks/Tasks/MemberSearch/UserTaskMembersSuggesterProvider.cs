/*
 * Creates a new member suggester for each call, bound to the BoardId of the given task.
 */
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Tasks.MemberSearch
{
   public class UserTaskMembersSuggesterProvider : IUserTaskMembersSuggesterProvider
   {
      public IUserTaskMembersSuggester Provide(UserTaskDTO userTask)
      {
         return new UserTaskMembersSuggester { BoardId = userTask.BoardId };
      }
   }
}
