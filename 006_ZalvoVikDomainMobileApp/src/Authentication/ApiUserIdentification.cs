/*
 * Holds a user's identity and account state: profile and role IDs, a Guid token, two Tsandcs IDs,
 * a provider code, feature flags and lock-out fields, all as plain settable properties with no
 * logic.
 */
using System;

namespace ZalvoVik.Domain.MobileApp.Authentication
{
    public class ApiUserIdentification : IApiUserIdentification
    {
        public int ProfileID { get; set; }
        public int UserRoleID { get; set; }
        public Guid MobileAuthenticationToken { get; set; }
        public int TsandcsId { get; set; }
        /// <summary>
        /// Nullable, so it stays null until a date is assigned.
        /// </summary>
        public DateTime? TsandcsAcceptedDate { get; set; }
        public int LatestTsandcsId { get; set; }
        public bool Blocked { get; set; }
        public bool NeedsPasswordReset { get; set; }
        public string AuthenticationProviderCode { get; set; }
        public bool TaskBoardsEnabled { get; set; }
        public bool PagesEnabled { get; set; }
        public bool SupportHubEnabled { get; set; }
        public bool LockedOut { get; set; }
        public int RemainingLockoutTime { get; set; }
    }
}
