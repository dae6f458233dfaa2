/*
 * Summarises a profile for lists, adding connection status and a mutual-connection count to the
 * preview fields; ApiConnectionDTO.ToProfileSummary produces it from a connection.
 */
using StudentEngage.Models.Interfaces;
using Newtonsoft.Json;
using System;

namespace StudentEngage.Models.Dtos.Profile
{
    public class ApiProfileSummaryDTO : IApiProfileSummary, IApiProfilePreview, IEquatable<ApiProfileSummaryDTO>
    {
        #region Properties
        // Preview implementation
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string DisplayName { get; set; }
        public string Title { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public int MutualConnections { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public bool IsCollegeAccount { get; set; }
        public int UserRoleId { get; set; }
        public string EdgeRoles { get; set; }
        public string BlockMessage { get; set; }
        [JsonIgnore]
        public ApiProfilePreviewDTO ProfilePreview { get; set; }
        #endregion

        #region IEquatable
        // Required for List<T>.Contains to work
        public bool Equals(ApiProfileSummaryDTO other)
        {
            // Equality uses only ID, so two summaries of the same profile with different status or
            // counts compare equal.
            return ID == other.ID;
        }
        #endregion
    }
}
