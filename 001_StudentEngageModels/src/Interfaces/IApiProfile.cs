/*
 * Profile as shown to another user, with photos, connection summary, role, block state, connection
 * status and extra info rows.
 */
using StudentEngage.Models.Property_Classes;
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
{
    public interface IApiProfile
    {
        IEnumerable<string> PhotoImageURLs { get; set; }
        /// <summary>
        /// Its type is the one ApiConnectionConverter matches, so JSON can be read into
        /// ApiConnectionDTO items.
        /// </summary>
        IEnumerable<IApiConnection> ConnectionsSummary { get; set; }
        int ID { get; set; }
        int UserRoleID { get; set; }
        string FullName { get; set; }
        string ProfileImageURL { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
        bool IsCollegeAccount { get; set; }
        ConnectionStatus ConnectionStatus { get; set; }
        List<ApiProfileInfoDetail> InfoDetails { get; set; }
        bool ChangeDisplayNameEnabled { get; set; }
    }
}
