/*
 * Adds a connection status and a mutual-connection count to a wrapped ApiProfilePreview. It
 * implements IApiProfilePreview itself by forwarding all eight preview properties to that
 * instance. The wrapped preview is skipped in JSON, so serialized output is the preview's fields
 * flat plus the two summary fields. Because the forwarders read ProfilePreview on each call,
 * swapping that object changes every value at once, and setting it to null makes each forwarder
 * throw.
 */
using static ZalvoVik.Domain.Contracts.Enumerations;
using Newtonsoft.Json;

namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public class ApiProfileSummary : IApiProfileSummary, IApiProfilePreview
    {
        public ApiProfileSummary()
        {
            // Runs first so the forwarders have an object; a summary deserialized from JSON fills
            // this instance.
            ProfilePreview = new ApiProfilePreview();
        }

        [JsonIgnore]
        public ApiProfilePreview ProfilePreview { get; set; }

        public ConnectionStatus ConnectionStatus { get; set; }
        public int MutualConnections { get; set; }

        #region Aggregated Props

        public int ID
        {
            get => ProfilePreview.ID;
            set => ProfilePreview.ID = value;
        }

        public string ImageURL
        {
            get => ProfilePreview.ImageURL;
            set => ProfilePreview.ImageURL = value;
        }

        public string DisplayName
        {
            get => ProfilePreview.DisplayName;
            set => ProfilePreview.DisplayName = value;
        }

        public string Title
        {
            get => ProfilePreview.Title;
            set => ProfilePreview.Title = value;
        }

        public bool IsCollegeAccount
        {
            get => ProfilePreview.IsCollegeAccount;
            set => ProfilePreview.IsCollegeAccount = value;
        }

        public bool CurrentUserIsBlocked
        {
            get => ProfilePreview.CurrentUserIsBlocked;
            set => ProfilePreview.CurrentUserIsBlocked = value;
        }

        public string BlockMessage
        {
            get => ProfilePreview.BlockMessage;
            set => ProfilePreview.BlockMessage = value;
        }

        public string EdgeRoles
        {
            get => ProfilePreview.EdgeRoles;
            set => ProfilePreview.EdgeRoles = value;
        }

        #endregion
    }
}
