/*
 * Loads one page of the group members the current user may view, through the second API client. It
 * uses the same batch-and-trim paging as the other list services. When the API reports an error,
 * the method returns null.
 */
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.Services.Groups
{
    public class GroupMembershipService
    {
        public int NumberOfItemsToFetch = 21;

        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetGroupMembers(int groupId, int skip)
        {
            try
            {
                var results = await AppEnvironment.Current.TorrarelApiV2
                    .GetViewableGroupMembers(groupId, skip, NumberOfItemsToFetch);

                // If results is null, the lifted >= yields false and the page is empty. Receiving
                // 21 members keeps 20 and sets CanFetchMore.
                var canFetchMore = results?.Count >= NumberOfItemsToFetch;

                return new ProgressivelyLoaded<UserProfileSummaryDTO>
                {
                    Items = canFetchMore
                        ? results.GetRange(0, NumberOfItemsToFetch - 1)
                        : results ?? new List<UserProfileSummaryDTO>(),
                    CanFetchMore = canFetchMore
                };
            }
            catch (TorrarelApiException e)
            {
                // A Forbidden response aborts the unit of work. Any other API error code falls
                // through silently.
                if (e.Response.ResponseCode == ResponseStatusCode.Forbidden)
                {
                    await AppEnvironment.Current.NavigationService.AbortUnitOfWork(e);
                }
            }

            // This line is reached only after a handled TorrarelApiException, so callers must cope
            // with a null page.
            return null;
        }
    }
}
