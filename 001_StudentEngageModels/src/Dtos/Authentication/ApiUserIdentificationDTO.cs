using System;

namespace StudentEngage.Models.Dtos.Authentication
{
    /// <summary>
    /// Who the signed-in user is, returned by every sign-in and terms call. An empty
    /// MobileAuthenticationToken means no session was opened.
    /// </summary>
    public class ApiUserIdentificationDTO : Interfaces.IApiUserIdentification, ZalvoVik.Domain.MobileApp.Authentication.IApiUserIdentification
    {
        #region Properties
        public int ProfileID { get; set; }
        public int UserRoleID { get; set; }
        public Guid MobileAuthenticationToken { get; set; }
        public int TsandcsId { get; set; }
        public DateTime? TsandcsAcceptedDate { get; set; }
        /// <summary>
        /// A TsandcsId below this means the user must accept the newer terms first.
        /// </summary>
        public int LatestTsandcsId { get; set; }
        public bool Blocked { get; set; }
        public bool NeedsPasswordReset { get; set; }
        public string AuthenticationProviderCode { get; set; }
        public bool TaskBoardsEnabled { get; set; }
        public bool PagesEnabled { get; set; }
        public bool SupportHubEnabled { get; set; }
        #endregion
    }
}
