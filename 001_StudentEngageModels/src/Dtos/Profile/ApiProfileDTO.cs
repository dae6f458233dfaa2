/*
 * Describes a full profile whose identity fields live in an inner ApiProfilePreviewDTO created by
 * the constructor. The ID, role, name, image, block and page-creation members read and write
 * straight through to that preview. Connection status, photos, details, online state and
 * connections are stored on this class itself.
 */
using StudentEngage.Models.Interfaces;
using StudentEngage.Models.Property_Classes;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace StudentEngage.Models.Dtos.Profile
{
    public class ApiProfileDTO : IApiProfile
    {
        #region Constructors

        public ApiProfileDTO() {
            ProfilePreview = new ApiProfilePreviewDTO();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from JSON, so its values are serialised only through the forwarding properties
        /// below; if it is set to null, each of those properties throws.
        /// </summary>
        [JsonIgnore]
        public ApiProfilePreviewDTO ProfilePreview { get; set; }
        public int ID { get => ProfilePreview.ID; set => ProfilePreview.ID = value; }
        public int UserRoleID { get => ProfilePreview.UserRoleID; set => ProfilePreview.UserRoleID = value; }
        /// <summary>
        /// FullName is stored as the preview's DisplayName.
        /// </summary>
        public string FullName { get => ProfilePreview.DisplayName; set => ProfilePreview.DisplayName = value; }
        /// <summary>
        /// ProfileImageURL is stored as the preview's ImageURL.
        /// </summary>
        public string ProfileImageURL { get => ProfilePreview.ImageURL; set => ProfilePreview.ImageURL = value; }
        public bool CurrentUserIsBlocked { get => ProfilePreview.CurrentUserIsBlocked; set => ProfilePreview.CurrentUserIsBlocked = value; }
        public bool CanCreatePage { get => ProfilePreview.CanCreatePage; set => ProfilePreview.CanCreatePage = value; }
        public bool IsCollegeAccount { get => ProfilePreview.IsCollegeAccount; set => ProfilePreview.IsCollegeAccount = value; }
        public string BlockMessage { get => ProfilePreview.BlockMessage; set => ProfilePreview.BlockMessage = value; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public IEnumerable<string> PhotoImageURLs { get; set; }
        public List<ApiProfileInfoDetail> InfoDetails { get; set; }
        public bool ChangeDisplayNameEnabled { get; set; }

        public string EdgeRoles { get; set; }
        public bool UserIsOnline { get; set; }
        public System.DateTime? LastOnline { get; set; }
        public IEnumerable<IApiConnection> ConnectionsSummary { get; set; }
        #endregion
    }
}
