/*
 * Single-method contract for navigating to a user's profile from its summary.
 */
using StudentEngage.Models.Dtos.Profile;

namespace CaldaTia.Core.Interfaces
{
    public interface IUserProfile
    {
        void NavigateToProfile(UserProfileSummaryDTO user);
    }
}
