/*
 * Connection record to another profile, stored by SQLite with ID as key. It implements two profile
 * interfaces through explicit members that map onto its own fields. Code holding it as
 * IApiProfilePreview therefore sees ConnectedProfileID as the ID, not the connection's own ID.
 * ToProfileSummary copies the same mapping into a separate ApiProfileSummary object.
 */
using System;
using Newtonsoft.Json;
using static ZalvoVik.Domain.Contracts.Enumerations;
using ZalvoVik.Domain.MobileApp.Profiles;
using SQLite;
using Newtonsoft.Json.Linq;

namespace CaldaTia.Domain
{
    public class ApiConnection : IApiConnection, IApiProfileSummary, IApiProfilePreview, IEquatable<ApiConnection>
    {
        [PrimaryKey] public int ID { get; set; }
        public string Message { get; set; }

        public ConnectionStatus Status { get; set; }

        public DateTime SentOnUtc { get; set; }

        public int MutualConnections { get; set; }

        public int ConnectedProfileID { get; set; }

        public string DisplayName { get; set; }

        public string ProfileImageURL { get; set; }

        public string Title { get; set; }

        [Obsolete("Avoid using this property. Use Status which has Blocked value wherever possible.")]
        public bool CurrentUserIsBlocked { get; set; }

        public bool IsCollegeAccount { get; set; }

        public string BlockMessage { get; set; }

        public string EdgeRoles { get; set; }
        
        /// <summary>
        /// Equal only when both the connection ID and the connected profile ID match; other is read
        /// directly, so it must not be null.
        /// </summary>
        public bool Equals(ApiConnection other)
		{
            return ID == other.ID && ConnectedProfileID == other.ConnectedProfileID;
        }

        /// <summary>
        /// The interface's ConnectionStatus and Status are one value: reads and writes through
        /// IApiProfileSummary go straight to Status.
        /// </summary>
        ConnectionStatus IApiProfileSummary.ConnectionStatus
        {
            get => Status;
            set => Status = value;
		}

        int IApiProfileSummary.MutualConnections
        {
            get => MutualConnections;
            set => MutualConnections = value;
		}

        /// <summary>
        /// Through IApiProfilePreview, ID means the connected profile, so setting it changes
        /// ConnectedProfileID while the primary key ID stays untouched.
        /// </summary>
        int IApiProfilePreview.ID
        {
            get => ConnectedProfileID;
            set => ConnectedProfileID = value;
        }

        /// <summary>
        /// The interface's ImageURL is backed by ProfileImageURL, so both names read and write the
        /// same text.
        /// </summary>
        string IApiProfilePreview.ImageURL
        {
            get => ProfileImageURL;
            set => ProfileImageURL = value;
        }

        string IApiProfilePreview.DisplayName
        {
            get => DisplayName;
            set => DisplayName = value;
        }

        string IApiProfilePreview.Title
        {
            get => Title;
            set => Title = value;
        }

        public ApiProfileSummary ToProfileSummary()
        {
            return ToProfileSummary(this);
        }

        /// <summary>
        /// The summary takes ConnectedProfileID as its ID. CurrentUserIsBlocked, IsCollegeAccount,
        /// BlockMessage and EdgeRoles are not copied, so they keep their defaults in the result:
        /// false for the flags and null for the strings.
        /// </summary>
        public static ApiProfileSummary ToProfileSummary(ApiConnection connection)
        {
            return new ApiProfileSummary
            {
                ID = connection.ConnectedProfileID,
                DisplayName = connection.DisplayName,
                ImageURL = connection.ProfileImageURL,
                MutualConnections = connection.MutualConnections,
                Title = connection.Title,
                ConnectionStatus = connection.Status
            };
        }
    }
}
