/*
 * Identifies a signed-in user: profile and role IDs, a Guid mobile token, accepted and latest
 * terms IDs, and block and reset flags.
 */
using System;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiUserIdentification
    {
        int ProfileID { get; set; }
        int UserRoleID { get; set; }
        Guid MobileAuthenticationToken { get; set; }
        int TsandcsId { get; set; }
        DateTime? TsandcsAcceptedDate { get; set; }
        int LatestTsandcsId { get; set; }
        bool Blocked { get; set; }
        bool NeedsPasswordReset { get; set; }
        /// <summary>
        /// These last four members are get-only, so implementers must supply the values themselves.
        /// </summary>
        string AuthenticationProviderCode { get; }
        bool TaskBoardsEnabled { get; }
        bool PagesEnabled { get; }
        bool SupportHubEnabled { get; }
    }
}
