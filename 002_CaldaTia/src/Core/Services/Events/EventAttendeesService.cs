/*
 * Fetches one page of the attendees of an event that the current user may view. It asks the API
 * for NumberOfItemsToFetch users starting at skip, keeps all but the last when a full batch
 * arrives, and uses that batch size to set CanFetchMore.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Services.Events
{
    public class EventAttendeesService
    {
        public int NumberOfItemsToFetch = 21;

        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewableAttendees(int eventId,
            int skip)
        {
            var users =
                await AppEnvironment.Current.TorrarelApi.GetViewableUsersAttendingEvent(eventId, skip,
                    NumberOfItemsToFetch);

            // A null reply makes users?.Count null, and a lifted >= on null is false, so the page
            // comes back empty with no more to fetch. For example, 21 users returned gives the
            // first 20 and CanFetchMore true, while 15 returned gives all 15 and false.
            var canFetchMore = users?.Count >= NumberOfItemsToFetch;

            return new ProgressivelyLoaded<UserProfileSummaryDTO>
            {
                Items = canFetchMore
                    ? users.GetRange(0, NumberOfItemsToFetch - 1)
                    : users ?? new List<UserProfileSummaryDTO>(),
                CanFetchMore = canFetchMore
            };
        }
    }
}
