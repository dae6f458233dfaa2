/*
 * Fetches member suggestions for one board page by page. It asks the API for one item more than it
 * returns, so it can tell whether a further page exists.
 */
using StudentEngage.Models.Dtos.UserTasks;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;

namespace CaldaTia.Shared.UserTasks.Tasks.MemberSearch
{
   public class UserTaskMembersSuggester : IUserTaskMembersSuggester
   {
      public int BoardId { get; set; }

      public int NumberOfItemsToFetch = 21;

      public async Task<ProgressivelyLoaded<UserTaskMemberDTO>> Suggest(string term, int skip)
      {
         var results = await AppEnvironment.Current.TorrarelApi.SuggestTaskMembers(BoardId,
                                                                              term,
                                                                              skip,
                                                                              NumberOfItemsToFetch);
         // A null reply yields a default-constructed result.
         if (results == null)
            return new ProgressivelyLoaded<UserTaskMemberDTO>();

         // Fewer than requested means the end was reached: 15 of 21 returns all 15 with
         // CanFetchMore false.
         if (results.Count < NumberOfItemsToFetch)
            return new ProgressivelyLoaded<UserTaskMemberDTO>  {
                                                                  Items = results,
                                                                  CanFetchMore = false
                                                               };

         // A full batch of 21 returns only the first 20 and sets CanFetchMore. The 21st item is
         // held back and only signals that more exist.
         return new ProgressivelyLoaded<UserTaskMemberDTO> {
                                                              Items = results.GetRange(0, NumberOfItemsToFetch - 1),
                                                              CanFetchMore = true
                                                           };
      }
   }
}
