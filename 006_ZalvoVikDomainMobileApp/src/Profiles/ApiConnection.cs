/*
 * A connection record with its own ID, message, status, send time and mutual count. The connected
 * profile is held in a nested ApiProfilePreview that JSON skips. ConnectedProfileID, DisplayName,
 * ProfileImageURL and Title forward into that preview, so they appear flat in JSON and write into
 * it on deserialization.
 */
using Newtonsoft.Json;
using static ZalvoVik.Domain.Contracts.Enumerations;
using System;

namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public class ApiConnection : IApiConnection
    {
        public ApiConnection()
        {
            ConnectedProfile = new ApiProfilePreview();
        }

        /// <summary>
        /// Virtual, and distinct from ConnectedProfileID, which holds the profile's ID.
        /// </summary>
        public virtual int ID { get; set; }
        [JsonIgnore]
        public ApiProfilePreview ConnectedProfile { get; set; }
        public string Message { get; set; }
        public ConnectionStatus Status { get; set; }
        public DateTime SentOnUtc { get; set; }
        public int MutualConnections { get; set; }

        public int ConnectedProfileID
        {
            get => ConnectedProfile.ID;
            set => ConnectedProfile.ID = value;
        }

        public string DisplayName
        {
            get => ConnectedProfile.DisplayName;
            set => ConnectedProfile.DisplayName = value;
        }

        public string ProfileImageURL
        {
            get => ConnectedProfile.ImageURL;
            set => ConnectedProfile.ImageURL = value;
        }

        public string Title
        {
            get => ConnectedProfile.Title;
            set => ConnectedProfile.Title = value;
        }
    }
}
