/*
 * Describes an identified user: profile and role IDs, a Guid token, current and latest Tsandcs IDs
 * with a nullable acceptance date, blocked and password-reset flags, a read-only provider code,
 * and read-only switches for task boards, pages and the support hub.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Authentication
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
        string AuthenticationProviderCode { get; }
        bool TaskBoardsEnabled { get; }
        bool PagesEnabled { get; }
        bool SupportHubEnabled { get; }
    }
}
