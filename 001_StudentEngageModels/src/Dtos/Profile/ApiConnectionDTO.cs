/*
 * Carries one connection between the current user and another profile, and lets the same object be
 * read as a profile summary or preview of the connected person. The explicit interface members at
 * the end point interface names at this class's own fields, so interface callers see the connected
 * profile rather than the connection. ToProfileSummary builds a separate ApiProfileSummaryDTO from
 * those fields.
 */
using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dtos.Profile
{
    public class ApiConnectionDTO : IApiConnection, IApiProfileSummary, IApiProfilePreview, IEquatable<ApiConnectionDTO>
    {
        #region Properties
        /// <summary>
        /// Identifies the connection itself; code reading this object as IApiProfilePreview gets
        /// ConnectedProfileID instead.
        /// </summary>
        public int ID { get; set; }

        public string Message { get; set; }

        public ConnectionStatus Status { get; set; }

        public DateTime SentOnUtc { get; set; }

        // The number of connections the current user has in common with the profile
        public int MutualConnections { get; set; }

        // ID of the connected profile
        public int ConnectedProfileID { get; set; }

        // e.g. John Smith
        public string DisplayName { get; set; }

        // URL of the connected profile's image
        public string ProfileImageURL { get; set; }

        // Current profile jobTitle
        public string Title { get; set; }

        [Obsolete("Avoid using this property. Use Status which has Blocked value wherever possible.")]
        public bool CurrentUserIsBlocked { get; set; }
        public bool IsCollegeAccount { get; set; }
        public string BlockMessage { get; set; }
        public string EdgeRoles { get; set; }
        public bool IsConnectionBlocked { get; set; }
        public int UserRoleID { get; set; }

        #endregion

        #region Methods

        #region IEquatable
        /// <summary>
        /// Two connections are equal when both the connection ID and the connected profile ID
        /// match; other fields such as Status or DisplayName are ignored.
        /// </summary>
        public bool Equals(ApiConnectionDTO other)
        {
            return ID == other.ID && ConnectedProfileID == other.ConnectedProfileID;
        } 
        #endregion

        public ApiProfileSummaryDTO ToProfileSummary()
        {
            return ToProfileSummary(this);
        }

        /// <summary>
        /// Maps connected-profile fields onto a new summary: ConnectedProfileID becomes the summary
        /// ID, ProfileImageURL becomes ImageURL and Status becomes ConnectionStatus. Blocking, role
        /// and message fields are not carried over.
        /// </summary>
        public static ApiProfileSummaryDTO ToProfileSummary(ApiConnectionDTO connection)
        {
            return new ApiProfileSummaryDTO
            {
                ID = connection.ConnectedProfileID,
                DisplayName = connection.DisplayName,
                ImageURL = connection.ProfileImageURL,
                MutualConnections = connection.MutualConnections,
                Title = connection.Title,
                ConnectionStatus = connection.Status
            };
        }
        #endregion


        ConnectionStatus IApiProfileSummary.ConnectionStatus { get => Status; set => Status = value; }
        int IApiProfileSummary.MutualConnections { get => MutualConnections; set => MutualConnections = value; }
        /// <summary>
        /// The preview ID is the connected profile's ID, not the connection ID, so a connection
        /// with ID 5 to profile 42 reports 42 here.
        /// </summary>
        int IApiProfilePreview.ID { get => ConnectedProfileID; set => ConnectedProfileID = value; }
        string IApiProfilePreview.ImageURL { get => ProfileImageURL; set => ProfileImageURL = value; }
        string IApiProfilePreview.DisplayName { get => DisplayName; set => DisplayName = value; }
        string IApiProfilePreview.Title { get => Title; set => Title = value; }
    }
}
